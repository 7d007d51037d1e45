/*
 * Plays a five-second intro that fades a full-screen white panel in from transparent while a
 * baby's cry swells then fades and the heartbeat grows louder. When the time runs out it switches
 * to the birth certificate scene and stops both sounds. Load must run before Reset, because Reset
 * uses the sound manager and the panel that Load creates.
 */
using DinaFramework.Audio;
using DinaFramework.Graphics;
using DinaFramework.Scenes;
using DinaFramework.Services;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using OneLife.Core.Keys;
using OneLife.Core.Keys.Audio;


namespace OneLife.UIScenes.Intro;

public class IntroLightScene : Scene
{
    private const double DURATION = 5f;
    private double _timer;
    private float _heartbeatVolume;
    private double _babyCryingTimer;
    private float _babyCryingVolume;

    private Panel _panel;
    private SoundManager _soundManager;

    public IntroLightScene(SceneManager sceneManager) : base(sceneManager)
    { }

    public override void Load()
    {
        _soundManager = ServiceLocator.Get<SoundManager>(ServiceKeys.SoundManager);

        _panel = new Panel(Vector2.Zero, ScreenDimensions, Color.White, 0);

        _soundManager.LoadSound(SoundKeys.IntroBabyCrying);
        _soundManager.SetSoundVolume(SoundKeys.IntroBabyCrying, 0f);
    }

    public override void Reset()
    {
        _timer = 0d;
        // The heartbeat's volume at reset is the baseline that Update raises by 0.1 per second, so
        // it is 0.5 higher after five seconds.
        _heartbeatVolume = _soundManager.GetSoundVolume(SoundKeys.IntroHeartBeat);

        _babyCryingTimer = 0d;
        _babyCryingVolume = 0f;
        _soundManager.PlaySound(SoundKeys.IntroBabyCrying, looped: false);

        _panel.BackgroundColor = Color.White * (float)(_timer / DURATION);
    }

    public override void Update(GameTime gametime)
    {
        double dt = gametime.ElapsedGameTime.TotalSeconds;
        _timer += dt;

        if (_timer > DURATION)
        {
            _timer = 0f;
            SetCurrentScene(MainSceneKeys.BirthCertificateScene);

            _soundManager.StopSound(SoundKeys.IntroHeartBeat);
            _soundManager.StopSound(SoundKeys.IntroBabyCrying);
        }

        _babyCryingTimer += dt;
        if (_babyCryingTimer < 2f)
        {
            // Fades the cry in linearly over two seconds, so at one second the volume is 0.5.
            _babyCryingVolume = MathHelper.Clamp((float)_babyCryingTimer / 2f, 0f, 1f);
            _soundManager.SetSoundVolume(SoundKeys.IntroBabyCrying, _babyCryingVolume);
        }
        else
        {
            // After two seconds the volume falls by one third per second, so it goes from about 1
            // to near 0 by the five-second mark.
            _babyCryingVolume -= (float)dt / 3f;
            _soundManager.SetSoundVolume(SoundKeys.IntroBabyCrying, _babyCryingVolume);
        }

        _soundManager.SetSoundVolume(SoundKeys.IntroHeartBeat, _heartbeatVolume + (float)_timer * .1f);

        // Scales white by the elapsed fraction, so at 2.5 seconds the panel is White * 0.5.
        _panel.BackgroundColor = Color.White * (float)(_timer / DURATION);
    }

    public override void Draw(SpriteBatch spritebatch)
    {
        _panel?.Draw(spritebatch);
    }
}
