/*
 * Builds the Village1 zone by storing four scenes, the square and three houses, in the inherited
 * scene table.
 */
using DinaFramework.Scenes;
using OneLife.Core.Keys.Zones;
using OneLife.World.Village1.Scenes;
using OneLife.ZoneSystems;

namespace OneLife.World.Village1;

public class Village1Factory(SceneManager baseSceneManager) : ZoneFactory(baseSceneManager, ZoneKeys.Village1)
{
    protected override string GetContentPath() => "WorldContent";

    /// <summary>
    /// Each scene is stored under its own Village1 key and gets the factory's shared scene manager.
    /// </summary>
    protected override void RegisterScenes()
    {
        _scenes[Village1SceneKeys.Square] = new SquareScene(_sceneManager);
        _scenes[Village1SceneKeys.HouseArtisan] = new HouseArtisanScene(_sceneManager);
        _scenes[Village1SceneKeys.HouseFarmer] = new HouseFarmerScene(_sceneManager);
        _scenes[Village1SceneKeys.House1] = new House1Scene(_sceneManager);
    }
}
