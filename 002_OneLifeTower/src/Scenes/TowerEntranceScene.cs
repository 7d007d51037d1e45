/*
 * Builds the tower entrance screen. Load fetches a sprite font and creates a centered title and a
 * bordered button whose callback switches to the City1 market scene. Update and Draw forward to
 * both elements through null-conditional calls, so nothing runs before Load has created them, and
 * Reset leaves them untouched.
 */
using DinaFramework.Enums;
using DinaFramework.Graphics;
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.CoreScenes;
using OneLife.Core.Keys.Zones;

namespace OneLife.Tower.Scenes
{
    public class TowerEntranceScene(SceneManager sceneManager) : SubScene(sceneManager)
    {
        private Text? _titre;
        private Button? _bouton;

        public override void Load()
        {
            var font = Content.Load<SpriteFont>("TowerDefaultFont");
            _titre = new Text(font, "Zone: Tower, Scene: TowerEntrance", Color.White, new Vector2(10, 50), HorizontalAlignment.Center, VerticalAlignment.Middle, 0);
            _bouton = new Button(new Vector2(10, 100), new Vector2(100, 30), font, "Go to Market", Color.White, GoToMarket)
            {
                BorderThickness = 2,
                BorderColor = Color.Red,
                BackgroundColor = Color.CornflowerBlue * 0.75f
            };
        }

        private void GoToMarket(Button button)
        {
            SubScene.ChangeScene(ZoneKeys.City1, Core.Keys.Zones.City1SceneKeys.Market);
        }

        public override void Reset()
        {
        }

        public override void Update(GameTime gametime)
        {
            _titre?.Update(gametime);
            _bouton?.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            _titre?.Draw(spritebatch);
            _bouton?.Draw(spritebatch);
        }
    }
}
