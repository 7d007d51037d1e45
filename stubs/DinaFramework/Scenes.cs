// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
// It has no loading screen: SetCurrentScene takes the flag and shows the scene at once.
using System;
using System.Collections.Generic;
using System.Linq;
using DinaFramework.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DinaFramework.Scenes;

public sealed class SceneTag;

public abstract class Scene(SceneManager sceneManager)
{
    public SceneManager SceneManager { get; } = sceneManager;
    public bool Loaded { get; set; }
    protected ContentManager Content => SceneManager.Content;
    protected Vector2 ScreenDimensions => SceneManager.ScreenDimensions;

    public abstract void Load();
    public abstract void Reset();
    public abstract void Update(GameTime gametime);
    public abstract void Draw(SpriteBatch spritebatch);
    public virtual void Dispose() { }

    protected void SetCurrentScene(Key<SceneTag> key, bool withLoadingScreen = true) => SceneManager.SetCurrentScene(key, withLoadingScreen);
    protected void Exit() => SceneManager.Exit();
}

public class SceneManager(Game game, ContentManager content)
{
    private readonly Dictionary<Key<SceneTag>, Scene> _scenes = [];
    private readonly Dictionary<string, object> _resources = [];

    public ContentManager Content { get; } = content;
    public GraphicsDevice GraphicsDevice => game.GraphicsDevice;
    public Vector2 ScreenDimensions => new(GraphicsDevice.PresentationParameters.BackBufferWidth, GraphicsDevice.PresentationParameters.BackBufferHeight);
    public Scene CurrentScene { get; private set; }

    /// <summary>A manager for another part of the game, with its own content rooted at contentRoot.</summary>
    public SceneManager CreateNewInstance(string contentRoot) => new(game, new ContentManager(game.Services, contentRoot));

    public void AddScene(Key<SceneTag> key, Func<Scene> createScene) => _scenes[key] = createScene();

    /// <summary>Shows the scene: loads it the first time, then resets it each time.</summary>
    public void SetCurrentScene(Key<SceneTag> key, bool withLoadingScreen = true)
    {
        Scene scene = _scenes[key];
        if (!scene.Loaded)
        {
            scene.Load();
            scene.Loaded = true;
        }
        scene.Reset();
        CurrentScene = scene;
    }

    public void Update(GameTime gametime) => CurrentScene?.Update(gametime);
    public void Draw(SpriteBatch spritebatch) => CurrentScene?.Draw(spritebatch);

    /// <summary>Unloads the content; every scene is loaded again the next time it is shown.</summary>
    public void Unload()
    {
        foreach (Scene scene in _scenes.Values.Where(scene => scene.Loaded))
        {
            scene.Dispose();
            scene.Loaded = false;
        }
        Content.Unload();
    }

    public T GetResource<T>(string name) => _resources.TryGetValue(name, out object value) ? (T)value : default;
    public void AddResource<T>(string name, T value) => _resources[name] = value;
    public void Exit() => game.Exit();
}
