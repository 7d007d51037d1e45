/*
 * Builds and runs the options screen. Load creates a centered title and a back button sized with
 * UIScaler, Update and Draw pass through to those controls, and pressing the button switches to
 * the main menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using DinaFramework.Scenes;
using DinaFramework.Graphics;
using DinaFramework.Services;
using DinaFramework.Enums;
using DinaFramework.Fonts;

using OneLife.Core.Keys;
using OneLife.Core.Utils;
using OneLife.CoreScenes;

namespace OneLife.UIScenes
{
    public class OptionsScene : Scene
    {
        // --------------------------------------------------------------- //
        // constants and member variables

        private readonly Vector2 BUTTON_DIMENSIONS = new Vector2(200, 50);

        /// <summary>
        /// Both controls are null until Load runs, which is why Update and Draw use
        /// null-conditional calls.
        /// </summary>
        private Text _title;
        private Button _backButton;

        // --------------------------------------------------------------- //
        // constructor

        public OptionsScene(SceneManager sceneManager) : base(sceneManager)
        {
        }

        // --------------------------------------------------------------- //
        // methods

        public override void Load()
        {
            FontManager fontManager = ServiceLocator.Get<FontManager>(ServiceKeys.FontManager);
            SpriteFont titleFont = fontManager.Load(FontKeys.MainMenu_Title);

            // An x of zero with full screen width and center alignment centers the title
            // horizontally, and its y is a tenth of the screen height, 72 at 720.
            _title = new Text(titleFont, "MAINMENU_OPTIONS", PaletteColors.OptionsLabels, new Vector2(0, ScreenDimensions.Y / 10), HorizontalAlignment.Center, VerticalAlignment.Middle)
            {
                Dimensions = new Vector2(ScreenDimensions.X, titleFont.LineSpacing)
            };

            // Scaled from the 200 by 50 reference size; at 1920 by 1080 the factor is 1.5, giving
            // 300 by 75.
            Vector2 buttonDimensions = UIScaler.Scale(BUTTON_DIMENSIONS);
            // Centered horizontally: at 1280 wide with a 200-wide button, x is 540. The y is nine
            // tenths of the height, 648 at 720.
            _backButton = new Button(
                new Vector2((ScreenDimensions.X - buttonDimensions.X) / 2, ScreenDimensions.Y * 9 / 10),
                buttonDimensions,
                fontManager.Load(FontKeys.Label),
                "UI_BACK",
                PaletteColors.ButtonText,
                GotoMainMenu)
            {
                BorderThickness = 2,
                BorderColor = PaletteColors.ButtonBorder
            };
        }

        /// <summary>
        /// Nothing to reset, so the scene keeps the controls built in Load.
        /// </summary>
        public override void Reset()
        {
        }

        public override void Update(GameTime gametime)
        {
            _backButton?.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            _title?.Draw(spritebatch);
            _backButton?.Draw(spritebatch);
        }

        private void GotoMainMenu(Button button)
        {
            SetCurrentScene(MainSceneKeys.MainMenu);
        }
    }
}
