/*
 * Typed keys naming the project's services, main scenes and fonts, plus the keyboard keys for
 * player actions. The tag type argument of each Key (ServiceTag, SceneTag, FontTag) makes each
 * kind a distinct type, so a font key cannot be passed where a scene key is expected.
 */
using DinaFramework.Fonts;
using DinaFramework.Scenes;
using DinaFramework.Services;
using InputKeys = Microsoft.Xna.Framework.Input.Keys;

namespace OneLife.Core.Keys;

public static class ProjectServiceKeys
{
    /// <summary>
    /// OneLifeGame registers a GameTimeManager under this key, so lookups with it should ask for
    /// that type.
    /// </summary>
    public static readonly Key<ServiceTag> GameTimeManager = Key<ServiceTag>.FromString("GameTimeManager");
    public static readonly Key<ServiceTag> ZoneManager = Key<ServiceTag>.FromString("ZoneManager");
    /// <summary>
    /// This is the framework's own key instance, so a lookup through either name reaches the
    /// SoundManager that OneLifeGame registers under ServiceKeys.SoundManager.
    /// </summary>
    public static readonly Key<ServiceTag> SoundManager = ServiceKeys.SoundManager;
}

public static class MainSceneKeys
{
    /// <summary>
    /// OneLifeGame opens this scene first, and it is also where the Options back button leads.
    /// </summary>
    public static readonly Key<SceneTag> MainMenu = Key<SceneTag>.FromString("MainMenu");
    public static readonly Key<SceneTag> IntroBlackScene = Key<SceneTag>.FromString("IntroBlackScene");
    public static readonly Key<SceneTag> IntroLightScene = Key<SceneTag>.FromString("IntroLightScene");
    public static readonly Key<SceneTag> BirthCertificateScene = Key<SceneTag>.FromString("BirthCertificateScene");
    public static readonly Key<SceneTag> MainGame = Key<SceneTag>.FromString("MainGame");
    public static readonly Key<SceneTag> Credits = Key<SceneTag>.FromString("Credits");
    public static readonly Key<SceneTag> Options = Key<SceneTag>.FromString("Options");
    public static readonly Key<SceneTag> PlayerHistory = Key<SceneTag>.FromString("PlayerHistory");
}

/// <summary>The fonts, by their asset names in Content.</summary>
public static class FontKeys
{
    public static readonly Key<FontTag> Category = Key<FontTag>.FromString("Fonts/Category");
    public static readonly Key<FontTag> Label = Key<FontTag>.FromString("Fonts/Label");
    public static readonly Key<FontTag> BirthCertificate_Title = Key<FontTag>.FromString("Fonts/BirthCertificate_Title");
    public static readonly Key<FontTag> MainMenu_Title = Key<FontTag>.FromString("Fonts/MainMenu_Title");
    public static readonly Key<FontTag> MainMenu_SubTitle = Key<FontTag>.FromString("Fonts/MainMenu_SubTitle");
    public static readonly Key<FontTag> MainMenu_MenuItems = Key<FontTag>.FromString("Fonts/MainMenu_MenuItems");
}

/// <summary>The keyboard keys of the player's actions.</summary>
public static class PlayerInputs
{
    /// <summary>
    /// InputKeys is an alias for the XNA Keys enum, because inside namespace OneLife.Core.Keys the
    /// bare name Keys would mean this namespace.
    /// </summary>
    public static readonly InputKeys Up = InputKeys.Up;
    public static readonly InputKeys Down = InputKeys.Down;
    public static readonly InputKeys Left = InputKeys.Left;
    public static readonly InputKeys Right = InputKeys.Right;
    public static readonly InputKeys Activate = InputKeys.Enter;
    public static readonly InputKeys Cancel = InputKeys.Escape;
}
