/*
 * Tests the zones of the main game: which scenes each zone owns, doors that move the player
 * between rooms and scenes, buttons that switch zones, and the in-game clock. The ZoneManager
 * comes from ServiceLocator. Moves are made by putting the Player object on a target's bounds and
 * stepping one frame, then reading the zone's current scene. Levels and buttons are private fields
 * of the scenes, read by name through reflection.
 */
using System;
using DinaFramework.Graphics;
using DinaFramework.Levels;
using DinaFramework.Services;
using OneLife.Core.Keys;
using OneLife.Core.Keys.Zones;
using OneLife.Core.Managers;
using OneLife.CoreScenes;
using OneLife.Tower.Scenes;
using OneLife.World;
using OneLife.World.City1.Scenes;
using OneLife.World.Village1.Scenes;
using OneLife.ZoneSystems;
using Xunit;
using static OneLife.Tests.GameFixture;

namespace OneLife.Tests;

[Collection("Game")]
public class WorldTests(GameFixture game)
{
    private static ZoneManager Zones => ServiceLocator.Get<ZoneManager>(ProjectServiceKeys.ZoneManager);

    private static Level LevelOf(BaseLevelScene scene) => Field<Level>(scene, "_level");

    // Puts the player on the object and runs a frame, as walking onto it does.
    private BaseLevelScene WalkOnto(TiledObject target)
    {
        // The scene is read before the move, but the one after the frame is returned, because a
        // door may lead to another scene.
        var scene = (BaseLevelScene)Zones.CurrentZoneSceneManager.CurrentScene;
        LevelOf(scene).GetObjectFromName("Player").Bounds = target.Bounds;
        game.Step(1 / 60d);
        return (BaseLevelScene)Zones.CurrentZoneSceneManager.CurrentScene;
    }

    /// <summary>
    /// Only visible doors count, so doors in a hidden layer are passed over. A missing property
    /// yields null through ?., and Array.Find returns null when no door matches.
    /// </summary>
    private static TiledObject DoorTo(Level level, string property, string value) =>
        Array.Find([.. level.GetObjectsFromClass("Door")], door => door.Visible && door.GetPropertyAs<string>(property)?.Value == value);

    [Fact]
    public void ZonesAnswerForTheirOwnScenesAndAnUnregisteredZoneThrows()
    {
        Assert.True(Zones.IsSceneInZone(ZoneKeys.Forest1, Forest1SceneKeys.Clearing));
        Assert.True(Zones.IsSceneInZone(ZoneKeys.City1, City1SceneKeys.Market));
        Assert.False(Zones.IsSceneInZone(ZoneKeys.Forest1, City1SceneKeys.Market));
        // A new ZoneManager has no zones registered, so Goto has nothing to go to and throws.
        Assert.Throws<InvalidOperationException>(() => new ZoneManager().Goto(ZoneKeys.Village1, Village1SceneKeys.House1));
    }

    [Fact]
    public void TheGameStartsInTheChildBedroomWhoseDoorsLeadToTheMainRoomThenToSquareAndBack()
    {
        game.Scenes.SetCurrentScene(MainSceneKeys.MainGame);
        Zones.Goto(ZoneKeys.Village1, Village1SceneKeys.House1);
        var house = Assert.IsType<House1Scene>(Zones.CurrentZoneSceneManager.CurrentScene);
        Level level = LevelOf(house);
        TiledObject player = level.GetObjectFromName("Player");
        // The player starts on object 8 of the house level.
        Assert.Equal(level.GetObjectFromId(8).Bounds.Location, player.Bounds.Location);
        Assert.True(level.GetLayer("ChildBedroom").Visible);
        Assert.False(level.GetLayer("MainRoom").Visible);

        TiledObject bedroomDoor = level.GetObjectsFromClass("Door")[0];
        WalkOnto(bedroomDoor);
        // A door's ToLocation property holds the id of the object where the player arrives.
        TiledObject arrival = level.GetObjectFromId(bedroomDoor.GetPropertyAs<int>("ToLocation").Value);
        Assert.Equal(arrival.Bounds.Location, player.Bounds.Location);
        Assert.False(level.GetLayer("ChildBedroom").Visible);
        Assert.True(level.GetLayer("MainRoom").Visible);

        // A door with ToScene set to Square changes scenes and puts the player on the square's
        // HouseDoor.
        var square = Assert.IsType<SquareScene>(WalkOnto(DoorTo(level, "ToScene", "Square")));
        Assert.Equal(LevelOf(square).GetObjectFromName("HouseDoor").Bounds.Location, LevelOf(square).GetObjectFromName("Player").Bounds.Location);

        // Going back returns the same House1Scene instance, with the player on MainRoomSpawn and
        // the main room layer shown.
        Assert.Same(house, WalkOnto(DoorTo(LevelOf(square), "ToScene", "House1")));
        Assert.Equal(level.GetObjectFromName("MainRoomSpawn").Bounds.Location, player.Bounds.Location);
        Assert.True(level.GetLayer("MainRoom").Visible);
        Assert.False(level.GetLayer("ChildBedroom").Visible);
    }

    [Fact]
    public void TheMarketAndTowerButtonsSwitchZonesUnloadingTheOneLeft()
    {
        game.Scenes.SetCurrentScene(MainSceneKeys.MainGame);
        Zones.Goto(ZoneKeys.City1, City1SceneKeys.Market);
        var market = Assert.IsType<MarketScene>(Zones.CurrentZoneSceneManager.CurrentScene);

        Click(Field<Button>(market, "_bouton"));
        var tower = Assert.IsType<TowerEntranceScene>(Zones.CurrentZoneSceneManager.CurrentScene);
        // Leaving the City1 zone unloads the market.
        Assert.False(market.Loaded);

        Click(Field<Button>(tower, "_bouton"));
        // The way back brings up the same market instance, loaded again, and unloads the tower.
        Assert.Same(market, Zones.CurrentZoneSceneManager.CurrentScene);
        Assert.True(market.Loaded);
        Assert.False(tower.Loaded);
        // A full game frame is then run with the reloaded market in place; the test fails if that
        // frame throws.
        game.Game.RunOneFrame();
    }

    [Fact]
    public void TheInGameTimeRunsAndShowsInTheMainGame()
    {
        game.Scenes.SetCurrentScene(MainSceneKeys.MainGame);
        var timeManager = ServiceLocator.Get<GameTimeManager>(ProjectServiceKeys.GameTimeManager);
        DateTime before = timeManager.InGameDate;

        game.Step(2);

        // Two real seconds move the in-game date by two minutes, which is one in-game minute per
        // second.
        Assert.Equal(TimeSpan.FromMinutes(2), timeManager.InGameDate - before);
        // The main game's _elapsedTime text shows the date in exactly this format.
        Assert.Equal($"Ingame Time: {timeManager.InGameDate}", Field<Text>(game.Scenes.CurrentScene, "_elapsedTime").Content);
    }
}
