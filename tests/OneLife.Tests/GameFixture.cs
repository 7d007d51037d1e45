using System;
using System.Collections.Generic;
using System.Reflection;
using DinaFramework.Events;
using DinaFramework.Graphics;
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace OneLife.Tests;

/// <summary>
/// The game itself, started once for all the tests (under Xvfb, with ALSOFT_DRIVERS=null), on the one thread
/// that xunit.runner.json gives them. The tests drive it as its loop does: keys go through MonoGame's keyboard,
/// time through SceneManager.Update.
/// </summary>
public sealed class GameFixture : IDisposable
{
    public OneLifeGame Game { get; } = new();
    public Scene StartScene { get; }

    public GameFixture()
    {
        // Runs Initialize, LoadContent and a first Update and Draw, so the start scene is current
        // before any test.
        Game.RunOneFrame();
        StartScene = Scenes.CurrentScene;
    }

    public SceneManager Scenes => Game.SceneManager;

    public void Dispose() => Game.Dispose();

    /// <summary>
    /// Only the elapsed time is given; the total stays zero. Game.Update and Draw are skipped.
    /// </summary>
    public void Step(double seconds) => Scenes.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));

    /// <summary>Presses and releases each key in turn, a frame each.</summary>
    public void Press(params Keys[] keys)
    {
        // SetKeys is not public; if MonoGame renames it, GetMethod gives null and Invoke throws.
        MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
        foreach (Keys key in keys)
        {
            setKeys.Invoke(null, [new List<Keys> { key }]);
            Step(1 / 60d);
            // The release frame makes a later press of the same key count as new.
            setKeys.Invoke(null, [new List<Keys>()]);
            Step(1 / 60d);
        }
    }

    /// <summary>Raises the button's OnClicked, as a click on it does.</summary>
    public static void Click(Button button) =>
        Field<EventHandler<ButtonEventArgs>>(button, "OnClicked").Invoke(button, new ButtonEventArgs());

    /// <summary>
    /// Finds private fields declared on the owner's own type only, not on its base classes.
    /// </summary>
    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
}

/// <summary>
/// Tests in this collection share one GameFixture and never run in parallel with each other.
/// </summary>
[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>;
