/*
 * Keys for the game's four zones and, for each zone, the keys of its level scenes. Zone keys carry
 * their own ZoneTag type, so they cannot be mixed up with the SceneTag keys used for levels and
 * menus.
 */
using DinaFramework.Scenes;
using DinaFramework.Services;

namespace OneLife.Core.Keys.Zones;

/// <summary>
/// An empty marker type, used only as the type argument of zone keys.
/// </summary>
public sealed class ZoneTag;

/// <summary>
/// Each zone here has a matching factory created in OneLifeGame and a scene-key class below.
/// </summary>
public static class ZoneKeys
{
    public static readonly Key<ZoneTag> Village1 = Key<ZoneTag>.FromString("Village1");
    public static readonly Key<ZoneTag> City1 = Key<ZoneTag>.FromString("City1");
    public static readonly Key<ZoneTag> Forest1 = Key<ZoneTag>.FromString("Forest1");
    public static readonly Key<ZoneTag> Tower = Key<ZoneTag>.FromString("Tower");
}

// A level scene's key value is the name of its map.
public static class Village1SceneKeys
{
    /// <summary>
    /// Since each value must be a map name, renaming one of these strings means renaming that map
    /// too, and the reverse.
    /// </summary>
    public static readonly Key<SceneTag> Square = Key<SceneTag>.FromString("Square");
    public static readonly Key<SceneTag> HouseArtisan = Key<SceneTag>.FromString("HouseArtisan");
    public static readonly Key<SceneTag> HouseFarmer = Key<SceneTag>.FromString("HouseFarmer");
    public static readonly Key<SceneTag> House1 = Key<SceneTag>.FromString("House1");
}

public static class City1SceneKeys
{
    public static readonly Key<SceneTag> Manor = Key<SceneTag>.FromString("Manor");
    public static readonly Key<SceneTag> Market = Key<SceneTag>.FromString("Market");
    public static readonly Key<SceneTag> MerchantHouse = Key<SceneTag>.FromString("MerchantHouse");
    public static readonly Key<SceneTag> MerchantShop = Key<SceneTag>.FromString("MerchantShop");
    public static readonly Key<SceneTag> Tavern = Key<SceneTag>.FromString("Tavern");
}

public static class Forest1SceneKeys
{
    public static readonly Key<SceneTag> Clearing = Key<SceneTag>.FromString("Clearing");
    public static readonly Key<SceneTag> DeepWoods = Key<SceneTag>.FromString("DeepWoods");
}

public static class TowerSceneKeys
{
    public static readonly Key<SceneTag> TowerEntrance = Key<SceneTag>.FromString("TowerEntrance");
    public static readonly Key<SceneTag> TowerFloor1 = Key<SceneTag>.FromString("TowerFloor1");
}
