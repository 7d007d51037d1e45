/*
 * Plays a looping heartbeat sound and draws a full-screen dark red panel that flashes once per
 * second. Both the flash strength and the volume grow over five seconds, and then the scene moves
 * on to the intro light scene. Load must run before Reset, because Reset uses the sound manager
 * and the panel that Load creates. Update runs two clocks: a one-second pulse clock that shapes
 * each flash, and an overall timer that scales the flashes and ends the scene.
 */
using DinaFramework.Audio;
using DinaFramework.Graphics;
using DinaFramework.Scenes;
using DinaFramework.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.Core.Keys.Audio;

namespace OneLife.UIScenes.Intro
{
    public class IntroBlackScene : Scene
    {
        const float DELAY = 5;
        const double _pulseDuration = 0.5;

        SoundManager _soundManager;

        Panel _pulseBackground;
        double _pulseTimer = 0;
        float _pulseAlpha = 0;
        bool _pulseIncreasing = false;
        float _pulseSoundVolume;

        double _timer = 0;
        Color _color;

        public IntroBlackScene(SceneManager sceneManager) : base(sceneManager)
        {
        }

        public override void Load()
        {
            _soundManager = ServiceLocator.Get<SoundManager>(ServiceKeys.SoundManager);
            _soundManager.LoadSound(SoundKeys.IntroHeartBeat);
            _soundManager.PlaySound(SoundKeys.IntroHeartBeat, true);

            _color = Color.DarkRed;
            // Alpha starts at 0, so the panel is fully transparent until the first pulse.
            _pulseBackground = new Panel(Vector2.Zero, ScreenDimensions, _color * _pulseAlpha);
        }

        public override void Reset()
        {
            _timer = 0;
            _pulseSoundVolume = 1f;
            _soundManager.SetSoundVolume(SoundKeys.IntroHeartBeat, _pulseSoundVolume);

            _pulseAlpha = 0;
            _pulseIncreasing = false;
            _pulseBackground.BackgroundColor = Color.Red * _pulseAlpha;
        }

        public override void Update(GameTime gametime)
        {
            var deltatime = gametime.ElapsedGameTime.TotalSeconds;
            _pulseTimer += deltatime;

            // Each full second restarts a pulse from alpha 0 and sets it rising.
            if (_pulseTimer >= 1)
            {
                _pulseTimer -= 1;
                _pulseAlpha = 0;
                _pulseIncreasing = true;
            }

            if (_pulseIncreasing)
            {
                // Alpha changes by deltatime / 0.5 each frame. At 60 fps that is about 0.033 per
                // frame, so alpha reaches 1 after 0.5 s and fades back to 0 over the remaining 0.5
                // s.
                _pulseAlpha += (float)(deltatime / _pulseDuration);
                if (_pulseAlpha >= 1)
                {
                    _pulseAlpha = 1;
                    _pulseIncreasing = false;
                }
            }
            else
            {
                _pulseAlpha -= (float)(deltatime / _pulseDuration);
                if (_pulseAlpha <= 0)
                {
                    _pulseAlpha = 0;
                }
            }

            _timer += deltatime;

            // The peak is scaled by the fraction of DELAY that has passed. At 2.5 s a full pulse
            // reaches only alpha 0.5.
            _pulseBackground.BackgroundColor = _color * _pulseAlpha * (float)(_timer / DELAY);
            // Volume is 1 plus the elapsed seconds, so it is about 6 just before the switch.
            _soundManager.SetSoundVolume(SoundKeys.IntroHeartBeat, _pulseSoundVolume + (float)_timer);


            // The timer is cleared before the switch, so the scene restarts from zero if it is
            // shown again.
            if (_timer > DELAY)
            {
                _timer = 0;
                SetCurrentScene(Core.Keys.MainSceneKeys.IntroLightScene);
            }
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            _pulseBackground?.Draw(spritebatch);
        }
    }
}
