/*
 * Builds a credits roll that scrolls up the screen. Load turns each CreditSection in CreditsData
 * into centered Text lines stacked inside one Group. Reset moves that group just below the bottom
 * of the screen, and each Update shifts it upward before Draw renders it. CreditsData must be
 * filled before Load runs, because Load reads it only there. Spacing between lines is fixed rather
 * than taken from the font heights.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using DinaFramework.Core;
using DinaFramework.Graphics;
using DinaFramework.Interfaces;
using DinaFramework.Services;
using DinaFramework.Scenes;
using DinaFramework.Fonts;

using OneLife.Core.Keys;
using OneLife.UIScenes.CreditsDatas;

namespace OneLife.UIScenes
{
    public class CreditsScene : Scene
    {
        // ------------------------------------------------------------------ //
        // constants and member variables

        private const float SCROLL_SPEED = 50f;

        /// <summary>
        /// Also created here so Reset, Update and Draw have a group before Load runs; Load replaces
        /// it with a fresh, empty group.
        /// </summary>
        private Group _creditsGroup = new Group(Vector2.Zero, Vector2.Zero, 0);
        private List<Text> _creditTexts;

        /// <summary>
        /// Sections appear in list order, each with its entries in their own order; an empty list
        /// gives an empty group that still scrolls.
        /// </summary>
        public List<CreditSection> CreditsData { get; set; } = [];

        // ------------------------------------------------------------------ //
        // constructor

        public CreditsScene(SceneManager sceneManager) : base(sceneManager)
        {
        }

        // ------------------------------------------------------------------ //
        // methods

        public override void Load()
        {
            // Get services
            FontManager fontManager = ServiceLocator.Get<FontManager>(ServiceKeys.FontManager);

            // Create credits group
            _creditsGroup = new Group(Vector2.Zero, Vector2.Zero, 0);
            _creditTexts = [];

            // Load fonts
            SpriteFont titleFont = fontManager.Load(FontKeys.Category);
            SpriteFont labelFont = fontManager.Load(FontKeys.Label);

            // Running y offset inside the group: a title adds 60, an entry 30 and each section end
            // 40, so a section with two entries puts its title at 0, its entries at 60 and 90, and
            // the next title at 160.
            float totalHeight = 0f;

            // Create texts for each credit section and add to the group
            foreach (CreditSection section in CreditsData)
            {
                // Section title
                Text sectionTitle = new(
                    titleFont,
                    section.SectionTitle,
                    Color.White,
                    new Vector2(0, totalHeight),
                    DinaFramework.Enums.HorizontalAlignment.Center,
                    DinaFramework.Enums.VerticalAlignment.Middle,
                    0
                );
                // Widening the text box to the full screen width makes the Center alignment center
                // the string on the screen rather than on the text's own bounds.
                sectionTitle.Dimensions = new Vector2(ScreenDimensions.X, sectionTitle.TextDimensions.Y);

                _creditsGroup.Add(sectionTitle);
                _creditTexts.Add(sectionTitle);
                totalHeight += 60f;

                // Entries
                foreach (var entry in section.Entries)
                {
                    Text entryText = new(
                        labelFont,
                        $"{entry.Role} : {entry.Name}",
                        Color.White,
                        new Vector2(0, totalHeight),
                        DinaFramework.Enums.HorizontalAlignment.Center,
                        DinaFramework.Enums.VerticalAlignment.Middle,
                        0
                    );
                    entryText.Dimensions = new Vector2(ScreenDimensions.X, entryText.TextDimensions.Y);

                    _creditsGroup.Add(entryText);
                    _creditTexts.Add(entryText);
                    totalHeight += 30f;
                }
                // Extra padding between sections
                totalHeight += 40f;
            }

            // Set group dimensions to cover the screen
            _creditsGroup.Dimensions = ScreenDimensions;
        }

        /// <summary>
        /// With the group's top at the screen height, the first title starts just off-screen below
        /// and rises into view.
        /// </summary>
        public override void Reset()
        {
            // Start the credits just below the bottom of the screen
            if (_creditsGroup != null)
                _creditsGroup.Position = new Vector2(0, ScreenDimensions.Y);
        }

        public override void Update(GameTime gametime)
        {
            // Update the group
            _creditsGroup?.Update(gametime);
            // Scaling by elapsed time keeps the speed at 50 pixels per second whatever the frame
            // rate; at 60 frames per second each frame moves about 0.83 pixels.
            _creditsGroup.Position -= new Vector2(0, SCROLL_SPEED * (float)gametime.ElapsedGameTime.TotalSeconds);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            _creditsGroup?.Draw(spritebatch);
        }
    }
}
