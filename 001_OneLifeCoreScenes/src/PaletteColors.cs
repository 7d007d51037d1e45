/*
 * Shared palette for titles, menus, labels and buttons, with each button look split into back,
 * border and text colors and a normal and selected set.
 */
using Microsoft.Xna.Framework;

namespace OneLife.CoreScenes;

public static class PaletteColors
{
    public static readonly Color Title = new(245, 240, 230);
    public static readonly Color TitleShadow = new(90, 30, 30);

    public static readonly Color SubTitle = Color.Gold;
    public static readonly Color SubTitleShadow = new(46, 46, 46);

    public static readonly Color MenuItem = Color.White;
    public static readonly Color DisabledMenuItem = Color.DarkSlateGray;
    public static readonly Color OptionsLabels = Color.Wheat;
    public static readonly Color BirthLabels = Color.Black;

    /// <summary>
    /// A transparent back leaves only the border and text visible on unselected buttons.
    /// </summary>
    public static readonly Color ButtonBack = Color.Transparent;
    public static readonly Color ButtonBorder = Color.DarkGray;
    public static readonly Color ButtonText = Color.White;

    /// <summary>
    /// Multiplying scales every channel, alpha included, by 0.25, giving a faint translucent white
    /// for premultiplied blending.
    /// </summary>
    public static readonly Color SelectedButtonBack = Color.White * 0.25f;
    public static readonly Color SelectedButtonBorder = Color.LimeGreen;
    public static readonly Color SelectedButtonText = Color.Black;
}
