/*
 * Shows a title text and a bordered button that sends play to the Tower zone's entrance. Load
 * builds both widgets, and Update and Draw handle them only after that.
 */
using DinaFramework.Enums;
using DinaFramework.Graphics;
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.Core.Keys.Zones;
using OneLife.CoreScenes;

namespace OneLife.World.City1.Scenes;

public class MarketScene(SceneManager sceneManager) : SubScene(sceneManager)
{
    /// <summary>
    /// Stays null until Load runs. Update and Draw check it with the null-conditional operator.
    /// </summary>
    private Text _titre;
    private Button _bouton;

    public override void Load()
    {
        #region Affichage de l'interface
        // Charger la police
        SpriteFont defaultFont = Content.Load<SpriteFont>("WorldDefaultFont");
        // The title is placed at (10, 30) and uses centre alignment on both axes with the font
        // loaded above.
        _titre = new Text(
            defaultFont,
            $"Zone: Village, Scene: VillageMarket",
            Color.White,
            new Vector2(10, 30),
            alignX: HorizontalAlignment.Center,
            alignY: VerticalAlignment.Center
        );

        // Créer le bouton pour passer à la scène suivante
        _bouton = new Button(
            position: new Vector2(10, 100),
            size: new Vector2(100, 30),
            font: defaultFont,
            text: "Go to Donjon",
            textColor: Color.White,
            onClick: GoToDungeon
        )
        {
            BorderThickness = 2,
            BorderColor = Color.Yellow
        };
        #endregion

    }

    /// <summary>
    /// Does nothing, so the title and button built by Load are kept as they are.
    /// </summary>
    public override void Reset()
    {
    }

    public override void Update(GameTime gametime)
    {
        // The ?. calls skip the widgets while Load has not yet run and they are still null.
        _titre?.Update(gametime);
        _bouton?.Update(gametime);
    }

    public override void Draw(SpriteBatch spritebatch)
    {
        _titre?.Draw(spritebatch);
        _bouton?.Draw(spritebatch);
    }

    /// <summary>
    /// Matches the button's onClick callback signature but ignores the clicked button. It hands the
    /// Tower zone key and the TowerEntrance scene key to the inherited ChangeScene.
    /// </summary>
    private void GoToDungeon(Button button)
    {
        ChangeScene(ZoneKeys.Tower, TowerSceneKeys.TowerEntrance);
    }
}
