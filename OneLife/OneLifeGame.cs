/*
 * MonoGame entry class that sets a 1280 by 720 window. In LoadContent it creates the SceneManager,
 * initializes UIScaler, registers the shared services, adds a factory for each main scene, lets
 * the zone factories add theirs and opens the main menu. Each frame it updates the SceneManager
 * and draws all scenes inside one SpriteBatch pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using DinaFramework.Audio;
using DinaFramework.Fonts;
using DinaFramework.Scenes;
using DinaFramework.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.Core.Keys;
using OneLife.Core.Managers;
using OneLife.Core.Utils;
using OneLife.CoreScenes;
using OneLife.Tower;
using OneLife.UIScenes;
using OneLife.UIScenes.CreditsDatas;
using OneLife.UIScenes.Intro;
using OneLife.World.City1;
using OneLife.World.Forest1;
using OneLife.World.Village1;
using OneLife.ZoneSystems;

namespace OneLife;

public class OneLifeGame : Game
{
    // A real second is a minute in the game.
    private const double IN_GAME_TIME_SCALE = 60;

    private SpriteBatch _spriteBatch;

    public SceneManager SceneManager { get; private set; }

    public OneLifeGame()
    {
        // The manager is not stored because MonoGame's GraphicsDeviceManager registers itself with
        // the Game. The back buffer matches UIScaler's reference screen.
        new GraphicsDeviceManager(this)
        {
            PreferredBackBufferWidth = (int)UIScaler.ReferenceScreen.X,
            PreferredBackBufferHeight = (int)UIScaler.ReferenceScreen.Y
        };
        Content.RootDirectory = "Content";
        IsMouseVisible = true;
        Window.Title = "OneLife";
    }

    protected override void LoadContent()
    {
        _spriteBatch = new SpriteBatch(GraphicsDevice);
        SceneManager = new SceneManager(this, Content);
        // This must run before scenes load, because scenes such as OptionsScene call
        // UIScaler.Scale in Load; until then the factor stays 1.
        UIScaler.Initialize(SceneManager.ScreenDimensions);

        // The scenes read the services when they are created.
        ServiceLocator.Register(ServiceKeys.FontManager, new FontManager(Content));
        ServiceLocator.Register(ServiceKeys.SoundManager, new SoundManager(Content));
        // The in-game clock starts at the current real date and runs 60 times faster, so 2 real
        // seconds add 2 in-game minutes.
        ServiceLocator.Register(ProjectServiceKeys.GameTimeManager, new GameTimeManager(DateTime.Now, IN_GAME_TIME_SCALE));
        ServiceLocator.Register(ProjectServiceKeys.ZoneManager, new ZoneManager());

        // Scenes are passed as factories, and the services above are registered first so they
        // exist whenever a factory runs.
        SceneManager.AddScene(MainSceneKeys.MainMenu, () => new MainMenuScene(SceneManager));
        SceneManager.AddScene(MainSceneKeys.IntroBlackScene, () => new IntroBlackScene(SceneManager));
        SceneManager.AddScene(MainSceneKeys.IntroLightScene, () => new IntroLightScene(SceneManager));
        SceneManager.AddScene(MainSceneKeys.BirthCertificateScene, () => new BirthCertificateScene(SceneManager));
        SceneManager.AddScene(MainSceneKeys.MainGame, () => new MainGameScene(SceneManager));
        SceneManager.AddScene(MainSceneKeys.Options, () => new OptionsScene(SceneManager));
        using (Stream credits = TitleContainer.OpenStream(Path.Combine(Content.RootDirectory, "Credits.json")))
        {
            // The file is read once and every CreditsScene built later gets this same list, so the
            // stream can be closed right after.
            List<CreditSection> creditsData = JsonSerializer.Deserialize<List<CreditSection>>(credits);
            SceneManager.AddScene(MainSceneKeys.Credits, () => new CreditsScene(SceneManager) { CreditsData = creditsData });
        }

        // Each zone factory registers itself with the ZoneManager.
        new Village1Factory(SceneManager);
        new City1Factory(SceneManager);
        new Forest1Factory(SceneManager);
        new TowerFactory(SceneManager);

        SceneManager.SetCurrentScene(MainSceneKeys.MainMenu);
    }

    protected override void UnloadContent() => SceneManager.Unload();

    protected override void Update(GameTime gameTime)
    {
        SceneManager.Update(gameTime);
        base.Update(gameTime);
    }

    protected override void Draw(GameTime gameTime)
    {
        GraphicsDevice.Clear(Color.Black);
        // One Begin and End pair wraps every scene's drawing, so scenes draw into this batch and
        // must not begin their own.
        _spriteBatch.Begin();
        SceneManager.Draw(_spriteBatch);
        _spriteBatch.End();
        base.Draw(gameTime);
    }
}
