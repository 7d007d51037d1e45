/*
 * Derives from Scene directly, not from SubScene or BaseLevelScene. All its overrides are empty,
 * so it draws and updates nothing.
 */
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OneLife.World.Village1.Scenes;

public class HouseArtisanScene(SceneManager sceneManager) : Scene(sceneManager)
{
    public override void Load()
    {

    }

    public override void Reset()
    {
    }

    public override void Update(GameTime gametime)
    {
    }

    public override void Draw(SpriteBatch spritebatch)
    {
    }
}
