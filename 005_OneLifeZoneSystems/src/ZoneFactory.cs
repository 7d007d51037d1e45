/*
 * Base for one zone. Each instance builds its own SceneManager from the shared one, using the
 * subclass's content path. At construction it registers itself under its zone key with the
 * ZoneManager from the ServiceLocator. The first SetScene or HasScene call runs RegisterScenes and
 * hands every entry then in _scenes to the SceneManager. SetScene also loads those scenes before
 * switching. Unload releases the SceneManager and clears the loaded flag, so the next SetScene
 * loads again.
 */
using System;
using System.Collections.Generic;
using DinaFramework.Scenes;
using DinaFramework.Services;
using OneLife.Core.Keys;
using OneLife.Core.Keys.Zones;

namespace OneLife.ZoneSystems;

public abstract class ZoneFactory
{
    protected readonly Dictionary<Key<SceneTag>, Scene> _scenes = new();
    protected readonly SceneManager _sceneManager;
    protected bool _scenesCreated;
    protected bool _scenesLoaded;
    public SceneManager SceneManager => _sceneManager;

    public ZoneFactory(SceneManager baseSceneManager, Key<ZoneTag> zoneKey)
    {
        _sceneManager = baseSceneManager.CreateNewInstance(GetContentPath());

        var zoneManager = ServiceLocator.Get<ZoneManager>(ProjectServiceKeys.ZoneManager)
            ?? throw new InvalidOperationException("ZoneManager non enregistré dans le ServiceLocator.");

        zoneManager.RegisterZoneFactory(zoneKey, this);
    }

    protected abstract string GetContentPath();
    protected abstract void RegisterScenes();

    private void CreateAllScenes()
    {
        if (_scenesCreated) return;

        RegisterScenes();

        foreach (var (sceneKey, scene) in _scenes)
            _sceneManager.AddScene(sceneKey, () => scene);

        _scenesCreated = true;
    }

    private void LoadAllScenes()
    {
        foreach (var scene in _scenes.Values)
        {
            if (scene.Loaded) continue;
            scene.Load();
            scene.Loaded = true;
        }
        _scenesLoaded = true;
    }

    public void SetScene(Key<SceneTag> key)
    {
        if (!_scenesCreated) CreateAllScenes();
        if (!_scenesLoaded) LoadAllScenes();

        _sceneManager.SetCurrentScene(key, false);
    }

    public void Unload()
    {
        _sceneManager.Unload();
        _scenesLoaded = false;
    }
    public bool HasScene(Key<SceneTag> sceneKey)
    {
        if (!_scenesCreated) CreateAllScenes();
        return _scenes.ContainsKey(sceneKey);
    }

}
