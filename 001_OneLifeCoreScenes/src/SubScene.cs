using DinaFramework.Scenes;
using DinaFramework.Services;
using OneLife.Core.Keys;
using OneLife.Core.Keys.Zones;
using OneLife.ZoneSystems;

namespace OneLife.CoreScenes;

/// <summary>
/// Provides a scene base for zone subscenes, enabling navigation to other zone scenes without owning the zone manager.
/// </summary>
public abstract class SubScene(SceneManager sceneManager) : Scene(sceneManager)
{
    protected static ZoneManager ZoneManager => ServiceLocator.Get<ZoneManager>(ProjectServiceKeys.ZoneManager);

    /// <summary>
    /// Navigates to another zone scene by asking the zone manager to load the target zone and scene.
    /// </summary>
    protected static void ChangeScene(
        Key<ZoneTag> zoneKey,
        Key<SceneTag> sceneKey)
    {
        ZoneManager.Goto(zoneKey, sceneKey);
    }
}
