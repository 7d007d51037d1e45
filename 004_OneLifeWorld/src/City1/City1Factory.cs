/*
 * Builds the City1 zone by storing five scenes in the inherited scene table, each under its City1
 * scene key and sharing the factory's scene manager.
 */
using DinaFramework.Scenes;
using OneLife.Core.Keys.Zones;
using OneLife.World.City1.Scenes;
using OneLife.ZoneSystems;

namespace OneLife.World.City1;

public class City1Factory(SceneManager baseSceneManager) : ZoneFactory(baseSceneManager, ZoneKeys.City1)
{
    /// <summary>
    /// The content root name returned for this zone, the same name that the Forest1 and Village1
    /// factories return.
    /// </summary>
    protected override string GetContentPath() => "WorldContent";

    protected override void RegisterScenes()
    {
        _scenes[City1SceneKeys.Manor] = new ManorScene(_sceneManager);
        _scenes[City1SceneKeys.Market] = new MarketScene(_sceneManager);
        _scenes[City1SceneKeys.MerchantHouse] = new MerchantHouseScene(_sceneManager);
        _scenes[City1SceneKeys.MerchantShop] = new MerchantShopScene(_sceneManager);
        _scenes[City1SceneKeys.Tavern] = new TavernScene(_sceneManager);
    }
}
