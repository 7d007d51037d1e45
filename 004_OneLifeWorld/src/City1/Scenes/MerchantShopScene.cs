/*
 * Scene with empty overrides: loading, resetting, updating and drawing do nothing, so it shows
 * nothing of its own.
 */
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.CoreScenes;

namespace OneLife.World.City1.Scenes;

public class MerchantShopScene(SceneManager sceneManager) : SubScene(sceneManager)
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
