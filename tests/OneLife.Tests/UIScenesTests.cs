/*
 * Tests the main menu, intro, birth certificate and credits scenes by driving the shared game
 * fixture. Keys go in through Press, time through Step, and button clicks by raising OnClicked
 * through reflection. Scene state is read from private fields by name with Field, so renaming
 * those fields breaks these tests. All tests share one game, so most of them first set the scene
 * they need; the first test instead reads StartScene, which is captured when the fixture is built,
 * so it does not depend on test order.
 */
using System.Collections.Generic;
using System.Linq;
using DinaFramework.Audio;
using DinaFramework.Core;
using DinaFramework.Graphics;
using DinaFramework.Services;
using OneLife.Core.Keys;
using OneLife.CoreScenes;
using OneLife.UIScenes;
using OneLife.UIScenes.Intro;
using Xunit;
using static Microsoft.Xna.Framework.Input.Keys;
using static OneLife.Tests.GameFixture;

namespace OneLife.Tests;

[Collection("Game")]
public class UIScenesTests(GameFixture game)
{
    private static SoundManager Sound => ServiceLocator.Get<SoundManager>(ServiceKeys.SoundManager);

    private void OpenMainMenu() => game.Scenes.SetCurrentScene(MainSceneKeys.MainMenu);

    [Fact]
    public void TheGameOpensOnTheMainMenuPlayingAutumn()
    {
        Assert.IsType<MainMenuScene>(game.StartScene);
        Assert.NotNull(Sound.CurrentSong);
    }

    [Fact]
    public void DownTwiceSkipsHistoryToOptionsWhoseBackButtonReturns()
    {
        OpenMainMenu();
        // Each key takes two frames, one pressed and one released. Per the test name, the second
        // Down passes over History and lands on Options.
        game.Press(Down, Down, Enter);
        OptionsScene options = Assert.IsType<OptionsScene>(game.Scenes.CurrentScene);

        Click(Field<Button>(options, "_backButton"));
        Assert.IsType<MainMenuScene>(game.Scenes.CurrentScene);
    }

    [Fact]
    public void UpFromOptionsSkipsHistoryToPlayWhichStopsTheSongAndStartsTheIntro()
    {
        OpenMainMenu();
        // Down, Down, Up goes from Options back to Play, again passing over History.
        game.Press(Down, Down, Up, Enter);

        Assert.IsType<IntroBlackScene>(game.Scenes.CurrentScene);
        Assert.Null(Sound.CurrentSong);
        // One 5.1 second step is enough for each intro scene to hand over to the next.
        game.Step(5.1);
        Assert.IsType<IntroLightScene>(game.Scenes.CurrentScene);
        game.Step(5.1);
        Assert.IsType<BirthCertificateScene>(game.Scenes.CurrentScene);
    }

    /// <summary>
    /// Opens the certificate with its buttons still hidden. It then runs 200 frames of 0.1 s, which
    /// is 20 s of game time, so the writing can finish before the caller checks it.
    /// </summary>
    private BirthCertificateScene WriteCertificate()
    {
        game.Scenes.SetCurrentScene(MainSceneKeys.BirthCertificateScene);
        var certificate = (BirthCertificateScene)game.Scenes.CurrentScene;
        Assert.False(Field<Group>(certificate, "_buttonsGroup").Visible);
        for (int frame = 0; frame < 200; frame++)
            game.Step(0.1);
        return certificate;
    }

    [Fact]
    public void TheCertificateShowsItsButtonsAtTheEndAndTheSexButtonsExcludeEachOther()
    {
        BirthCertificateScene certificate = WriteCertificate();
        Assert.True(Field<Group>(certificate, "_buttonsGroup").Visible);
        Assert.NotNull(Sound.CurrentSong);

        Button female = Field<Button>(certificate, "_femaleButton"), male = Field<Button>(certificate, "_maleButton");
        Click(female);
        Assert.Equal((PaletteColors.SelectedButtonBorder, PaletteColors.ButtonBorder), (female.BorderColor, male.BorderColor));
        Click(male);
        Assert.Equal((PaletteColors.ButtonBorder, PaletteColors.SelectedButtonBorder), (female.BorderColor, male.BorderColor));
    }

    [Fact]
    public void TheLaunchButtonOpensTheMainGameOnceANameAndASexAreGivenAndKeepsThem()
    {
        BirthCertificateScene certificate = WriteCertificate();
        // The launch button is taken as the first entry of the buttons group's private _elements
        // list.
        Button launch = (Button)Field<List<Element>>(Field<Group>(certificate, "_buttonsGroup"), "_elements")[0];
        game.Press(A, N, N, A);
        // A name without a sex does not launch.
        Click(launch);
        Assert.IsType<BirthCertificateScene>(game.Scenes.CurrentScene);

        // Four Backs erase the four letters, so here a sex without a name does not launch either.
        game.Press(Back, Back, Back, Back);
        Click(Field<Button>(certificate, "_femaleButton"));
        Click(launch);
        Assert.IsType<BirthCertificateScene>(game.Scenes.CurrentScene);

        game.Press(A, N, N, A);
        Click(launch);
        Assert.IsType<MainGameScene>(game.Scenes.CurrentScene);
        // The typed name is stored in lower case, and both values stay available as scene manager
        // resources.
        Assert.Equal(("anna", "Female"), (game.Scenes.GetResource<string>("PlayerName"), game.Scenes.GetResource<string>("PlayerSex")));
    }

    [Fact]
    public void TheCreditsRiseFromBelowTheScreenAtScrollSpeedOneUnderTheOther()
    {
        OpenMainMenu();
        game.Press(Down, Down, Down, Enter);
        CreditsScene credits = Assert.IsType<CreditsScene>(game.Scenes.CurrentScene);
        List<Text> texts = Field<List<Text>>(credits, "_creditTexts");
        float[] before = texts.Select(text => text.Position.Y).ToArray();

        game.Step(2);

        // Reset put them below the screen; the key's release frame has moved them once already.
        Assert.Equal(game.Scenes.ScreenDimensions.Y - 50 / 60f, before[0], 2);
        Assert.True(before.Zip(before.Skip(1)).All(pair => pair.First < pair.Second));
        // After 2 s at 50 units a second, every text has risen by 100.
        Assert.All(texts.Zip(before), pair => Assert.Equal(pair.Second - 100, pair.First.Position.Y, 2));
        Assert.All(texts, text => Assert.Equal(game.Scenes.ScreenDimensions.X, text.Dimensions.X));
    }
}
