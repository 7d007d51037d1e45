/*
 * Builds the Forest1 zone by storing its Clearing and DeepWoods scenes in the inherited scene
 * table.
 */
using DinaFramework.Scenes;
using OneLife.Core.Keys.Zones;
using OneLife.World.Forest1.Scenes;
using OneLife.ZoneSystems;

namespace OneLife.World.Forest1;

public class Forest1Factory(SceneManager baseSceneManager) : ZoneFactory(baseSceneManager, ZoneKeys.Forest1)
{
    protected override string GetContentPath() => "WorldContent";

    /// <summary>
    /// Each scene is stored under its Forest1 key and gets the factory's shared scene manager.
    /// </summary>
    protected override void RegisterScenes()
    {
        _scenes[Forest1SceneKeys.Clearing] = new ClearingScene(_sceneManager);
        _scenes[Forest1SceneKeys.DeepWoods] = new DeepWoodsScene(_sceneManager);
    }
}
