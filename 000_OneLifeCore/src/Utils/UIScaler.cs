using System;
using Microsoft.Xna.Framework;

namespace OneLife.Core.Utils;

/// <summary>Scales sizes made for the reference screen to the game's screen, keeping their proportions.</summary>
public static class UIScaler
{
    public static readonly Vector2 ReferenceScreen = new(1280, 720);
    private static float _factor = 1f;

    public static void Initialize(Vector2 screenDimensions) =>
        _factor = Math.Min(screenDimensions.X / ReferenceScreen.X, screenDimensions.Y / ReferenceScreen.Y);

    public static float Scale(float value) => value * _factor;
    public static Vector2 Scale(Vector2 value) => value * _factor;
}
