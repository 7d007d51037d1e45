/*
 * Level scene that only names its map. Every override forwards to BaseLevelScene unchanged.
 */
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.Core.Keys.Zones;

namespace OneLife.World.Village1.Scenes;

public class SquareScene(SceneManager sceneManager) : BaseLevelScene(sceneManager)
{
    /// <summary>
    /// Uses the underlying value of the Square scene key as the map key, so the map and the scene
    /// share one name.
    /// </summary>
    protected override string MapKey => Village1SceneKeys.Square.Value;

    public override void Load()
    {
        base.Load();
    }

    public override void Reset()
    {
        base.Reset();
    }

    public override void Update(GameTime gametime)
    {
        base.Update(gametime);
    }

    public override void Draw(SpriteBatch spritebatch)
    {
        base.Draw(spritebatch);
    }
}
