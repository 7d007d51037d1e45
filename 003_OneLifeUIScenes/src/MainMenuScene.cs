/*
 * Runs the main menu. Load fetches the font and sound services, loads the menu song and a
 * full-screen background, then builds a MenuManager with a shadowed title, a subtitle and five
 * items whose handlers switch scenes or exit. Reset starts the song only when nothing is playing.
 * Options and Credits leave the song running, so coming back from them does not restart it. Play
 * and History stop the song first, so it starts again when the menu returns. Update and Draw just
 * forward to the menu, with the background drawn beneath it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using DinaFramework.Scenes;
using DinaFramework.Graphics;
using DinaFramework.Services;
using DinaFramework.Menus;
using DinaFramework.Enums;
using DinaFramework.Core;
using DinaFramework.Audio;
using DinaFramework.Fonts;
using DinaFramework.Interfaces;

using OneLife.Core.Keys;
using OneLife.Core.Utils;
using Audio = OneLife.Core.Keys.Audio;

using OneLife.CoreScenes;

namespace OneLife.UIScenes
{
    public class MainMenuScene : Scene
    {
        // --------------------------------------------------------------- //
        // constants and member variables

        private const float OFFSET_TITLE = 10f;

        private Panel _background;
        private MenuManager _mainMenu;

        private SoundManager _soundManager;
        private FontManager _fontManager;

        // --------------------------------------------------------------- //
        // constructor

        public MainMenuScene(SceneManager sceneManager) : base(sceneManager)
        {
        }

        // --------------------------------------------------------------- //
        // methods

        public override void Load()
        {
            // Sets the services
            _fontManager = ServiceLocator.Get<FontManager>(ServiceKeys.FontManager);
            _soundManager = ServiceLocator.Get<SoundManager>(ProjectServiceKeys.SoundManager);

            // Sets the music
            _soundManager.LoadSong(Audio.SongKeys.Autumn);

            // Create the main menu
            _background = new Panel(Vector2.Zero, ScreenDimensions, Content.Load<Texture2D>("Images/MainMenu/Background"));
            CreateMainMenu();
        }

        public override void Reset()
        {
            // The menu's own Reset receives -1 before the song check runs.
            _mainMenu.Reset(-1);

            if(_soundManager.CurrentSong == null)
            {
                // Reached on the first show and after LaunchGame or LaunchHistory called StopSong.
                _soundManager.PlaySong(Audio.SongKeys.Autumn, true);
            }
        }

        public override void Update(GameTime gametime)
        {
            _mainMenu?.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            // Drawn first so the menu titles and items appear on top of the background.
            _background?.Draw(spritebatch);
            _mainMenu?.Draw(spritebatch);
        }

        // ------- //
        // dynamic menu

        private void CreateMainMenu()
        {
            // Create a main menu
            SpriteFont titleFont = _fontManager.Load(FontKeys.MainMenu_Title);
            SpriteFont subTitleFont = _fontManager.Load(FontKeys.MainMenu_SubTitle);
            SpriteFont menuItemFont = _fontManager.Load(FontKeys.MainMenu_MenuItems);

            // Create a main menu
            _mainMenu = new MenuManager(new Vector2(0, UIScaler.Scale(20)));

            // Add Title and sub Title
            Vector2 titleShadowOffset = new(3, 3);
            // The title's top sits a tenth of the screen height down, so a 1080-pixel screen gives
            // 108. The x of 0 is provisional, because CenterTitles below recenters the titles
            // against the screen.
            IText title = _mainMenu.AddTitle(titleFont, "GAME_TITLE", new Vector2(0, ScreenDimensions.Y / OFFSET_TITLE), PaletteColors.Title, PaletteColors.TitleShadow, shadowOffset: titleShadowOffset);

            Vector2 subTitleShadowOffset = new(1, 1);
            // OFFSET_TITLE is reused here as a pixel overlap: the subtitle starts 10 pixels above
            // the title's bottom edge. A 100-pixel-tall title at 108 puts the subtitle at 198.
            _mainMenu.AddTitle(subTitleFont, "GAME_SUBTITLE", new Vector2(0, title.Position.Y + title.Dimensions.Y - OFFSET_TITLE), PaletteColors.SubTitle, PaletteColors.SubTitleShadow, shadowOffset: subTitleShadowOffset);

            // Center Titles
            _mainMenu.CenterTitles(ScreenDimensions);

            // Add menu items
            AddMenuItem(menuItemFont, "MAINMENU_PLAY", LaunchGame);
            // History is listed and keeps its handler, but it is marked disabled and drawn in the
            // disabled color.
            AddMenuItem(menuItemFont, "MAINMENU_HISTORY", LaunchHistory, disabled: true);
            AddMenuItem(menuItemFont, "MAINMENU_OPTIONS", LaunchOptions);
            AddMenuItem(menuItemFont, "MAINMENU_CREDITS", LaunchCredits);
            AddMenuItem(menuItemFont, "MAINMENU_QUIT", QuitGame);

            // Center menu menu items
            _mainMenu.CenterMenuItems(ScreenDimensions);
            // Sets the item block after CenterMenuItems: centered horizontally, with its top at
            // mid-screen. Items 400 pixels wide on a 1920-pixel screen give x 760.
            _mainMenu.ItemsPosition = new Vector2((ScreenDimensions.X - _mainMenu.ItemsDimensions.X) / 2, ScreenDimensions.Y / 2);

            // Set keys for the menu
            _mainMenu.SetActionKeys(
                (MenuAction.Up, PlayerInputs.Up),
                (MenuAction.Down, PlayerInputs.Down),
                (MenuAction.Left, PlayerInputs.Left),
                (MenuAction.Right, PlayerInputs.Right),
                (MenuAction.Select, PlayerInputs.Activate),
                (MenuAction.Back, PlayerInputs.Cancel)
            );
        }

        /// <summary>
        /// Every item shares the same Selection and Deselection handlers, which swap between
        /// OrangeRed and the palette color. The disabled flag also gives the item a separate
        /// disable color.
        /// </summary>
        private void AddMenuItem(SpriteFont menuItemFont, string key, Func<MenuItem, MenuItem> onClick, bool disabled = false)
        {
            MenuItem item = _mainMenu.AddItem(menuItemFont, key, PaletteColors.MenuItem, Selection, Deselection, onClick);

            if (disabled)
            {
                item.State = MenuItemState.Disabled;
                item.DisableColor = PaletteColors.DisabledMenuItem;
            }
        }

        private MenuItem Selection(MenuItem item)
        {
            item.Color = Color.OrangeRed;
            return item;
        }

        private MenuItem Deselection(MenuItem item)
        {
            item.Color = PaletteColors.MenuItem;
            return item;
        }

        private MenuItem LaunchGame(MenuItem item)
        {
            // Stopping the song here is what lets Reset start it again when the menu is shown
            // next.
            _soundManager.StopSong();
            SetCurrentScene(MainSceneKeys.IntroBlackScene, false);
            return item;
        }

        private MenuItem LaunchHistory(MenuItem item)
        {
            _soundManager.StopSong();
            SetCurrentScene(MainSceneKeys.PlayerHistory, false);
            return item;
        }

        private MenuItem LaunchOptions(MenuItem item)
        {
            // No StopSong call, so the menu song keeps playing through the options scene and is
            // not restarted on return.
            SetCurrentScene(MainSceneKeys.Options, false);
            return item;
        }

        private MenuItem LaunchCredits(MenuItem item)
        {
            SetCurrentScene(MainSceneKeys.Credits, false);
            return item;
        }

        private MenuItem QuitGame(MenuItem item)
        {
            Exit();
            return item;
        }

        public override void Dispose()
        {
            // Call the base Dispose to dispose of the scene's components
            base.Dispose();
            // After the base disposal, any media still playing through MediaPlayer is stopped as
            // well.
            MediaPlayer.Stop();
        }
    }
}
