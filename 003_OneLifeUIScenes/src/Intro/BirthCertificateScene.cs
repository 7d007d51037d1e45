/*
 * Runs an animated birth-certificate form: a parchment fades in from under a white panel, then the
 * name, sex, birth-date, condition and recap rows are revealed one at a time while a writing sound
 * plays, after which a song starts and the form becomes interactive. Load builds every control and
 * stacks the rows down the screen, and Reset returns alphas, colors, visibility flags and the sex
 * selection to their starting values; Reset reads controls that Load creates, so Load must run
 * first. Update drives the reveal as a state machine over Step, sharing one timer and a pause flag
 * between stages, and Draw layers the result. In the final stage the player types a name and picks
 * a sex, and the launch button stores both as scene-manager resources before switching to the main
 * game, while the back button returns to the main menu.
 */
using DinaFramework.Audio;
using DinaFramework.Core;
using DinaFramework.Enums;
using DinaFramework.Fonts;
using DinaFramework.Graphics;
using DinaFramework.Scenes;
using DinaFramework.Services;
using DinaFramework.SpriteSheets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.Core.Keys;
using OneLife.Core.Keys.Audio;
using OneLife.Core.Utils;
using OneLife.CoreScenes;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace OneLife.UIScenes.Intro
{
    public class BirthCertificateScene : Scene
    {
        /// <summary>
        /// Stages of the reveal in the order Update walks them; each stage moves to the next only
        /// after DURATION seconds, and Done is the resting state where input is handled.
        /// </summary>
        enum Step
        {
            FadeInParchemin,
            Name,
            Sex,
            Date,
            Condition,
            Recap,
            Done
        }

        /// <summary>
        /// Unscaled sizes; every use passes them through UIScaler.Scale before layout.
        /// </summary>
        readonly Vector2 INPUTTEXT_DIMENSIONS = new Vector2(300, 50);
        readonly Vector2 BUTTON_DIMENSIONS = new Vector2(200, 50);
        /// <summary>
        /// Seconds each reveal stage lasts before Update advances to the next stage.
        /// </summary>
        const float DURATION = 1.5f;
        /// <summary>
        /// Unscaled vertical gap between rows and horizontal gap between a label and its control,
        /// scaled at use.
        /// </summary>
        const float OFFSET_Y = 50;
        const float OFFSET_X = 50;
        const float BIRTH_SPACING_X = 30;
        /// <summary>
        /// Used both as the fade length in seconds (alpha gains deltatime / 0.75 per frame, so full
        /// opacity after 0.75 s) and as the pause inserted between stages.
        /// </summary>
        const double DELTA_RATIO = 0.75;

        /// <summary>
        /// Current reveal stage; only Update advances it and Reset rewinds it to FadeInParchemin.
        /// </summary>
        Step _currentStep;
        /// <summary>
        /// Seconds since the current stage or pause began; it is zeroed whenever a stage ends and
        /// again when the pause ends.
        /// </summary>
        double _timer;
        SoundManager _soundManager;

        FontManager _fontManager;
        SpriteFont _fontLabel;

        /// <summary>
        /// Plain panel drawn over the parchment only during the first stage, faded out as the
        /// parchment fades in.
        /// </summary>
        Panel _background;
        Color _backgroundColor;

        Panel _parchemin;
        float _parcheminAlpha;

        Text _title;

        float _nameAlpha;
        Color _nameLabelColor;
        Text _nameLabel;
        InputText _nameInputText;

        Group _sexGroup;
        float _sexAlpha;
        Color _sexLabelColor;
        Text _sexLabel;
        Button _femaleButton;
        Button _maleButton;
        /// <summary>
        /// Null until one of the two sex buttons is clicked; LaunchGame compares it by reference
        /// with _femaleButton.
        /// </summary>
        Button _selectedSexButton;

        Group _birthGroup;
        float _birthDateAlpha;
        Color _birthDateLabelColor;
        Text _birthDateLabel;

        Group _conditionGroup;
        float _conditionAlpha;
        Color _conditionLabelColor;
        Text _conditionLabel;
        Button _condition1;
        Button _condition2;
        Button _condition3;
        List<Button> _conditionButtons = new();
        Button _selectPreviousHero;

        Group _recapGroup;
        float _recapAlpha;
        Color _recapLabelColor;
        Text _recapLabel;

        Group _buttonsGroup;
        /// <summary>
        /// True during the gap that follows each stage change; while set, Update only counts time.
        /// </summary>
        bool _paused;

        public BirthCertificateScene(SceneManager sceneManager) : base(sceneManager)
        {
        }

        public override void Load()
        {
            _fontManager = ServiceLocator.Get<FontManager>(ServiceKeys.FontManager);
            _soundManager = ServiceLocator.Get<SoundManager>(ServiceKeys.SoundManager);
            _soundManager.LoadSound(SoundKeys.IntroWriting);
            _soundManager.SetSoundVolume(SoundKeys.IntroWriting, 1);
            _soundManager.LoadSong(SongKeys.IntroEtherTear);

            // Reset overwrites this with white, so the value set here does not survive a Reset.
            _backgroundColor = PaletteColors.ButtonText;
            _background = new Panel(Vector2.Zero, ScreenDimensions, _backgroundColor);

            var parcheminTexture = Content.Load<Texture2D>("Images/BirthCertificate/paper-68829_1280");
            _parchemin = new Panel(Vector2.Zero, ScreenDimensions, parcheminTexture);

            var titleFont = _fontManager.Load(FontKeys.BirthCertificate_Title);
            // The text box spans the full screen width and one line of the title font, so the
            // alignment arguments act within that strip.
            _title = new Text(titleFont, "BIRTH_TITLE", Color.Black, new Vector2(0, ScreenDimensions.Y * 1 / 12), HorizontalAlignment.Right, VerticalAlignment.Center) { Dimensions = new(ScreenDimensions.X, titleFont.LineSpacing) };

            _fontLabel = _fontManager.Load(FontKeys.Label);

            // Rows start one ninth across and a quarter down the screen; each following row moves
            // down by the height of the row above plus the scaled vertical gap.
            var currentPosition = new Vector2(ScreenDimensions.X * 1 / 9, ScreenDimensions.Y * 1 / 4);
            CreateNameGroup(currentPosition);

            currentPosition += new Vector2(0, _nameLabel.Dimensions.Y + UIScaler.Scale(OFFSET_Y));
            _sexGroup = CreateSexGroup();
            // Each label is placed at the same point as its group, and the group members were laid
            // out starting at the label's width, so they sit to the right of the label.
            _sexGroup.Position = currentPosition;
            _sexLabel.Position = currentPosition;

            currentPosition += new Vector2(0, _sexGroup.Dimensions.Y + UIScaler.Scale(OFFSET_Y));
            _birthGroup = CreateBirthGroup();
            _birthGroup.Position = currentPosition;
            _birthDateLabel.Position = currentPosition;

            currentPosition += new Vector2(0, _birthGroup.Dimensions.Y + UIScaler.Scale(OFFSET_Y));
            _conditionGroup = CreateConditionGroup();
            _conditionGroup.Position = currentPosition;
            _conditionLabel.Position = currentPosition;

            currentPosition += new Vector2(0, _conditionGroup.Dimensions.Y + UIScaler.Scale(OFFSET_Y));
            _recapGroup = CreateRecapGroup();
            _recapGroup.Position = currentPosition;
            _recapLabel.Position = currentPosition;

            // Centered horizontally from the group's measured width and placed at nine tenths of
            // the screen height.
            _buttonsGroup = CreateButtonGroup();
            _buttonsGroup.Position = new Vector2(
                (ScreenDimensions.X - _buttonsGroup.Dimensions.X) / 2,
                ScreenDimensions.Y * 9 / 10);
        }

        public override void Reset()
        {
            _currentStep = Step.FadeInParchemin;
            _timer = 0;

            // Hiding the groups here is what lets Update reveal them one by one; the labels are
            // hidden further down for the same reason.
            _sexGroup.Visible = false;
            _birthGroup.Visible = false;
            _conditionGroup.Visible = false;
            _recapGroup.Visible = false;
            _buttonsGroup.Visible = false;

            // White is the panel that covers the parchment at the start; the color is kept in a
            // field because each frame of the fade multiplies it by the remaining opacity.
            _backgroundColor = Color.White;
            _background.BackgroundColor = _backgroundColor;

            _parcheminAlpha = 0;
            // Label colors are multiplied by their alpha, so with alpha 0 each label starts fully
            // transparent and the fade in Update brings it up.
            _parchemin.BackgroundColor = Color.White * _parcheminAlpha;

            _title.Visible = false;

            _nameAlpha = 0;
            _nameLabelColor = Color.Black;
            _nameLabel.Color = _nameLabelColor * _nameAlpha;
            _nameLabel.Visible = false;
            // Clears any name typed on a previous visit to the scene.
            _nameInputText.Content = "";

            _sexAlpha = 0;
            _sexLabelColor = Color.Black;
            _sexLabel.Color = _sexLabelColor * _sexAlpha;
            _sexLabel.Visible = false;
            ResetButton(_femaleButton);
            ResetButton(_maleButton);
            _selectedSexButton = null;

            _birthDateAlpha = 0;
            _birthDateLabelColor = Color.Black;
            _birthDateLabel.Color = _birthDateLabelColor * _birthDateAlpha;
            _birthDateLabel.Visible = false;

            _conditionAlpha = 0;
            _conditionLabelColor = Color.Black;
            _conditionLabel.Color = _conditionLabelColor * _conditionAlpha;
            _conditionLabel.Visible = false;

            _recapAlpha = 0;
            _recapLabelColor = Color.Black;
            _recapLabel.Color = _recapLabelColor * _recapAlpha;
            _recapLabel.Visible = false;

            _paused = false;
        }

        /// <summary>
        /// Each reveal stage raises its own alpha for 0.75 s, holds until DURATION (1.5 s), then
        /// shows the finished row, makes the next label visible and starts a 0.75 s pause. At 60
        /// frames per second a stage fades in over 45 frames and ends on frame 90.
        /// </summary>
        public override void Update(GameTime gametime)
        {
            var deltatime = gametime.ElapsedGameTime.TotalSeconds;
            _timer += deltatime;

            // The pause ends on the first frame where more than 0.75 s has passed; that frame
            // still returns, so the next stage starts counting on the frame after, from a timer of
            // 0.
            if (_paused)
            {
                if (_timer > DELTA_RATIO)
                {
                    _timer = 0;
                    _paused = false;
                }
                return;
            }

            // Only the stage that is current changes its alpha, so the rows fade in strictly one
            // after another.
            switch (_currentStep)
            {
                case Step.FadeInParchemin:
                    // The alpha is clamped at 1 below; from that point the writing sound is
                    // requested again on every frame until the stage ends.
                    _parcheminAlpha += (float)(deltatime / DELTA_RATIO);
                    if (_parcheminAlpha >= 1)
                    {
                        _parcheminAlpha = 1;
                        _soundManager.PlaySound(SoundKeys.IntroWriting);
                    }
                    // The stage ends on elapsed time rather than on the alpha, so the row holds at
                    // full opacity for the remaining 0.75 s.
                    if (_timer >= DURATION)
                    {
                        _timer = 0;
                        _title.Visible = true;
                        _currentStep = Step.Name;
                        _nameLabel.Visible = true;
                        _paused = true;
                    }

                    _parchemin.BackgroundColor = Color.White * _parcheminAlpha;
                    // As the parchment alpha rises from 0 to 1 the overlay fades from its full
                    // color to transparent; at alpha 0.4 the overlay is at 0.6 of its color.
                    _background.BackgroundColor = _backgroundColor * (1 - _parcheminAlpha);
                    break;
                // Each later stage repeats the same pattern: fade its label, then at DURATION show
                // the finished row and make the next label visible.
                case Step.Name:
                    _nameAlpha += (float)(deltatime / DELTA_RATIO);
                    if (_nameAlpha >= 1)
                    {
                        _nameAlpha = 1;
                        _soundManager.PlaySound(SoundKeys.IntroWriting);
                    }

                    if (_timer >= DURATION)
                    {
                        _timer = 0;
                        // The name input becomes visible only when this stage ends, after its
                        // label has fully faded in.
                        _nameInputText.Visible = true;
                        _currentStep = Step.Sex;
                        _sexLabel.Visible = true;
                        _paused = true;
                    }

                    _nameLabel.Color = _nameLabelColor * _nameAlpha;
                    break;
                case Step.Sex:
                    _sexAlpha += (float)(deltatime / DELTA_RATIO);
                    if (_sexAlpha >= 1)
                    {
                        _sexAlpha = 1;
                        _soundManager.PlaySound(SoundKeys.IntroWriting);
                    }
                    if (_timer >= DURATION)
                    {
                        _timer = 0;
                        _paused = true;
                        _sexGroup.Visible = true;
                        _currentStep = Step.Date;
                        _birthDateLabel.Visible = true;
                    }

                    _sexLabel.Color = _sexLabelColor * _sexAlpha;
                    break;
                case Step.Date:
                    _birthDateAlpha += (float)(deltatime / DELTA_RATIO);
                    if (_birthDateAlpha >= 1)
                    {
                        _birthDateAlpha = 1;
                        _soundManager.PlaySound(SoundKeys.IntroWriting);
                    }

                    if (_timer >= DURATION)
                    {
                        _timer = 0;
                        _birthGroup.Visible = true;
                        _currentStep = Step.Condition;
                        _conditionLabel.Visible = true;
                        _paused = true;
                    }
                    _birthDateLabel.Color = _birthDateLabelColor * _birthDateAlpha;
                    break;
                case Step.Condition:
                    _conditionAlpha += (float)(deltatime / DELTA_RATIO);
                    if (_conditionAlpha >= 1)
                    {
                        _conditionAlpha = 1;
                        _soundManager.PlaySound(SoundKeys.IntroWriting);
                    }

                    if (_timer >= DURATION)
                    {
                        _timer = 0;
                        _conditionGroup.Visible = true;
                        _currentStep = Step.Recap;
                        _recapLabel.Visible = true;
                        _paused = true;
                    }
                    _conditionLabel.Color = _conditionLabelColor * _conditionAlpha;
                    break;
                // The last stage also swaps the audio: the looping writing sound stops and the
                // song starts, then the recap and the navigation buttons appear.
                case Step.Recap:
                    _recapAlpha += (float)(deltatime / DELTA_RATIO);
                    if (_recapAlpha >= 1)
                    {
                        _recapAlpha = 1;
                        _soundManager.PlaySound(SoundKeys.IntroWriting);
                    }
                    if (_timer >= DURATION)
                    {
                        _timer = 0;
                        _currentStep = Step.Done;
                        // Stopping the sound here ends the writing effect that the earlier stages
                        // kept requesting.
                        _soundManager.StopSound(SoundKeys.IntroWriting);
                        _soundManager.PlaySong(SongKeys.IntroEtherTear, true);
                        _recapGroup.Visible = true;
                        _buttonsGroup.Visible = true;
                        _paused = true;  
                    }
                    _recapLabel.Color = _recapLabelColor * _recapAlpha;
                    break;
                // Only these controls receive updates, so typing and clicking have effect only
                // once the whole reveal has finished; the birth-date and recap groups are display
                // only.
                case Step.Done:
                    _nameInputText.Update(gametime);
                    _sexGroup.Update(gametime);
                    _conditionGroup.Update(gametime);
                    _buttonsGroup.Update(gametime);
                    break;

            }
        }

        /// <summary>
        /// Draw order sets the layering: the parchment is drawn first, and the overlay panel is
        /// drawn on top of it only while it is still fading out. The null-conditional calls leave
        /// Draw harmless before Load has built the controls.
        /// </summary>
        public override void Draw(SpriteBatch spritebatch)
        {
            _parchemin?.Draw(spritebatch);
            if (_currentStep == Step.FadeInParchemin)
            {
                _background?.Draw(spritebatch);
            }
            _title?.Draw(spritebatch);
            _nameLabel?.Draw(spritebatch);
            _nameInputText?.Draw(spritebatch);
            _sexLabel?.Draw(spritebatch);
            _sexGroup?.Draw(spritebatch);
            _birthDateLabel?.Draw(spritebatch);
            _birthGroup?.Draw(spritebatch);
            _conditionLabel?.Draw(spritebatch);
            _conditionGroup?.Draw(spritebatch);
            _recapLabel?.Draw(spritebatch);
            _recapGroup?.Draw(spritebatch);
            _buttonsGroup?.Draw(spritebatch);
        }

        /// <summary>
        /// At Load time _nameLabelColor still holds its default value; Reset sets the real color
        /// and alpha afterwards.
        /// </summary>
        private void CreateNameGroup(Vector2 position)
        {
            _nameLabel = new Text(
                _fontLabel,
                "BIRTH_LABEL_NAME",
                _nameLabelColor,
                position,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);
            
            var inputTextScaledDimensions = UIScaler.Scale(INPUTTEXT_DIMENSIONS);
            // Centers the input box vertically on the label: with a 40-pixel label and a 50-pixel
            // scaled box the offset is -5, so the box starts 5 pixels above the label.
            var offsetY = (_nameLabel.Dimensions.Y - inputTextScaledDimensions.Y) / 2;
            _nameInputText = new InputText(
                _fontLabel,
                "",
                Color.Black,
                "BIRTH_NAME_PLACEHOLDER",
                Color.DarkGray,
                _nameLabel.Position + new Vector2(_nameLabel.Dimensions.X + UIScaler.Scale(OFFSET_X), offsetY),
                inputTextScaledDimensions,
                new Vector2(4, 4),
                Color.White * 0.5f,
                Color.White * 0.5f)
            {
                Visible = false,
            };
        }

        /// <summary>
        /// Button positions are relative to the group origin: the female button starts one label
        /// width plus the scaled gap to the right, and the male button follows one button width
        /// plus the gap further on.
        /// </summary>
        private Group CreateSexGroup()
        {
            Group group = new(Vector2.Zero, Vector2.Zero);        

            _sexLabel = new Text(
                _fontLabel,
                "BIRTH_LABEL_SEX",
                _sexLabelColor,
                Vector2.Zero,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);

            var scaledDimensions = UIScaler.Scale(BUTTON_DIMENSIONS);
            // Same vertical centering as the name input, using the button height instead.
            var offsetY = (_sexLabel.Dimensions.Y - scaledDimensions.Y) / 2;
            _femaleButton = new Button(
                new Vector2(_sexLabel.Dimensions.X + UIScaler.Scale(OFFSET_X), offsetY),
                scaledDimensions,
                _fontLabel,
                "BIRTH_FEMALE",
                PaletteColors.ButtonText)
            {
                Visible = false,
                BorderColor = Color.DarkSlateGray,
                BorderThickness = 1
            };
            _maleButton = new Button(
                _femaleButton.Position + new Vector2(_femaleButton.Dimensions.X + UIScaler.Scale(OFFSET_X), 0),
                scaledDimensions,
                _fontLabel,
                "BIRTH_MALE",
                PaletteColors.ButtonText)
            {
                Visible = false,
                BorderColor = Color.DarkSlateGray,
                BorderThickness = 1
            };

            // Clicking a button highlights it, restores the other to the normal look and records
            // it as the selection, so at most one sex is selected at any time.
            _femaleButton.OnClicked += (object sender, DinaFramework.Events.ButtonEventArgs eventArgs) =>
            {
                UpdateSelectedButton(_femaleButton);
                ResetButton(_maleButton);
                _selectedSexButton = _femaleButton;
            };

            _maleButton.OnClicked += (object sender, DinaFramework.Events.ButtonEventArgs eventArgs) =>
            {
                UpdateSelectedButton(_maleButton);
                ResetButton(_femaleButton);
                _selectedSexButton = _maleButton;
            };

            group.Add(_femaleButton);
            group.Add(_maleButton);
            return group;
        }

        /// <summary>
        /// Builds a one-line row of the current date, a connector text and the current time, each
        /// placed right after the width of the one before it.
        /// </summary>
        private Group CreateBirthGroup()
        {
            Group group = new(Vector2.Zero, Vector2.Zero);
            
            _birthDateLabel = new Text(
                _fontLabel,
                "BIRTH_LABEL_DATE",
                _birthDateLabelColor,
                Vector2.Zero,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);
                
            var currentPosition = _birthDateLabel.Position + new Vector2(_birthDateLabel.Dimensions.X + UIScaler.Scale(BIRTH_SPACING_X), 0);
            // The date uses the day without a leading zero, the full month name and a four-digit
            // year, in the current culture, and is taken once, when the scene loads.
            var date = new Text(
                _fontLabel,
                DateTime.Now.ToString("d MMMM yyyy", CultureInfo.CurrentCulture),
                PaletteColors.BirthLabels, 
                currentPosition,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);

            currentPosition += new Vector2(date.Dimensions.X, 0);
            var connector = new Text(
                _fontLabel,
                "BIRTH_DATE_CONNECTOR",
                PaletteColors.BirthLabels,
                currentPosition,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);

            currentPosition += new Vector2(connector.Dimensions.X, 0);
            // Twenty-four-hour hour, a literal h and two-digit minutes, so hour 9 and minute 5
            // show as 9h05.
            var time = new Text(
                _fontLabel,
                DateTime.Now.ToString("H'h'mm", CultureInfo.CurrentCulture),
                PaletteColors.BirthLabels,
                currentPosition,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);
            
            group.Add(date);
            group.Add(connector);
            group.Add(time);

            return group;
        }

        private Group CreateConditionGroup()
        {
            Group group = new(Vector2.Zero, Vector2.Zero);
            
            _conditionLabel = new Text(
                _fontLabel,
                "BIRTH_LABEL_CONDITION",
                _conditionLabelColor,
                Vector2.Zero,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);

            var scaledDimensions = UIScaler.Scale(BUTTON_DIMENSIONS);

            return group;
        }

        private Group CreateRecapGroup()
        {
            Group group = new(Vector2.Zero, Vector2.Zero);
            
            _recapLabel = new Text(
                _fontLabel,
                "BIRTH_LABEL_RECAP",
                _recapLabelColor,
                Vector2.Zero,
                HorizontalAlignment.Center,
                VerticalAlignment.Center);
                
            return group;
        }

        /// <summary>
        /// Builds the navigation row from a sprite sheet: a launch button using the grey
        /// long-button images and a back button using the blue ones, each with its pressed image
        /// used on hover and sized from the scaled image dimensions.
        /// </summary>
        private Group CreateButtonGroup()
        {
            Group group = new(Vector2.Zero, Vector2.Zero);
            var spritesheet = SpriteSheetLoader.Load(Content, "Images/UI/uipack_rpg_sheet");

            var backImage = SpriteSheetLoader.LoadSubTexture(SceneManager.GraphicsDevice, spritesheet, "buttonLong_blue.png");
            
            var backButton = new Button(
                Vector2.Zero,
                UIScaler.Scale(new Vector2(backImage.Width, backImage.Height)),
                _fontLabel,
                "UI_BACK",
                PaletteColors.ButtonText,
                backgroundImage:backImage,
                onClicked: GotoMainMenu);

            var backButtonHoverImage = SpriteSheetLoader.LoadSubTexture(SceneManager.GraphicsDevice, spritesheet, "buttonLong_blue_pressed.png");
            backButton.SetHoverImage(
                backButtonHoverImage, 
                UIScaler.Scale(new Vector2(backButtonHoverImage.Width, backButtonHoverImage.Height)));

                    var play = SpriteSheetLoader.LoadSubTexture(SceneManager.GraphicsDevice, spritesheet, "buttonLong_grey.png");

            var validateButton = new Button(
                Vector2.Zero,
                UIScaler.Scale(new Vector2(play.Width, play.Height)),
                _fontLabel,
                "BIRTH_LAUNCHGAME",
                PaletteColors.ButtonText,
                backgroundImage:play,
                onClicked: LaunchGame);
            
            var playHoverImage = SpriteSheetLoader.LoadSubTexture(SceneManager.GraphicsDevice, spritesheet, "buttonLong_grey_pressed.png");
            validateButton.SetHoverImage(
                playHoverImage, 
                UIScaler.Scale(new Vector2(playHoverImage.Width, playHoverImage.Height)));
            // Setting both the normal and hover colors to red keeps the launch button red whether
            // or not it is hovered.
            validateButton.BackgroundColor = Color.Red;
            validateButton.SetHoverColor(Color.Red);

            // The launch button stays at the group origin and the back button follows it to the
            // right after the scaled spacing, so launch is on the left.
            backButton.Position = new Vector2(
                (validateButton.Position.X + validateButton.Dimensions.X) + UIScaler.Scale(BIRTH_SPACING_X),
                validateButton.Position.Y);

            group.Add(validateButton);
            group.Add(backButton);
            return group;
        }

        /// <summary>
        /// A click is ignored until a non-blank name has been typed and a sex has been chosen.
        /// </summary>
        private void LaunchGame(Button button)
        {
            if (string.IsNullOrWhiteSpace(_nameInputText.Content) || _selectedSexButton == null)
                return;
            SceneManager.AddResource("PlayerName", _nameInputText.Content.Trim());
            // The name is stored trimmed, so an input of "  X  " is saved as "X"; the sex is
            // stored as the text Female or Male according to which button was selected.
            SceneManager.AddResource("PlayerSex", _selectedSexButton == _femaleButton ? "Female" : "Male");
            SetCurrentScene(MainSceneKeys.MainGame);
        }
        private void GotoMainMenu(Button button)
        {
            SetCurrentScene(MainSceneKeys.MainMenu);
        }

        /// <summary>
        /// Applies the selected palette colors to border, background and text; ResetButton below
        /// restores the normal palette.
        /// </summary>
        private static void UpdateSelectedButton(Button button)
        {
            button.BorderColor = PaletteColors.SelectedButtonBorder;
            button.BackgroundColor = PaletteColors.SelectedButtonBack;
            button.TextColor = PaletteColors.SelectedButtonText;
        }
        private static void ResetButton(Button button)
        {
            button.BorderColor = PaletteColors.ButtonBorder;
            button.BackgroundColor = PaletteColors.ButtonBack;
            button.TextColor = PaletteColors.ButtonText;
        }
    }       
}
