/*
 * Supplies the base zone factory with the tower's content folder name and its two scenes, stored
 * under tower scene keys.
 */
using DinaFramework.Scenes;
using OneLife.Core.Keys.Zones;
using OneLife.ZoneSystems;

namespace OneLife.Tower
{
    public class TowerFactory(SceneManager baseSceneManager) : ZoneFactory(baseSceneManager, ZoneKeys.Tower)
    {
        protected override string GetContentPath()
        {
            return "TowerContent";
        }

        /// <summary>
        /// Both scenes receive the same _sceneManager instance, which is inherited from the base
        /// factory.
        /// </summary>
        protected override void RegisterScenes()
        {
            _scenes[TowerSceneKeys.TowerEntrance] = new Scenes.TowerEntranceScene(_sceneManager);
            _scenes[TowerSceneKeys.TowerFloor1] = new Scenes.TowerFloor1Scene(_sceneManager);
        }
    }
}
