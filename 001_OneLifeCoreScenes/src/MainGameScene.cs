/*
 * Runs the main gameplay screen. Load builds a top-left label and sends the zone manager to the
 * first village house scene. Each update advances the shared game clock, rewrites the label from
 * its in-game date, then updates the current zone's scene. Drawing renders the label and then the
 * zone scene. The three services are fetched from the service locator when the scene is
 * constructed, not in Load.
 */
using DinaFramework.Graphics;
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.Core.Keys;
using OneLife.Core.Keys.Zones;
using DinaFramework.Fonts;
using OneLife.Core.Managers;
using OneLife.ZoneSystems;
using DinaFramework.Services;

namespace OneLife.CoreScenes
{
    public class MainGameScene(SceneManager sceneManager) : Scene(sceneManager)
    {
        private Text _elapsedTime;
        private readonly GameTimeManager _timeManager = ServiceLocator.Get<GameTimeManager>(ProjectServiceKeys.GameTimeManager);
        private readonly ZoneManager _zoneManager = ServiceLocator.Get<ZoneManager>(ProjectServiceKeys.ZoneManager);
        private readonly FontManager _fontManager = ServiceLocator.Get<FontManager>(DinaFramework.Services.ServiceKeys.FontManager);

        public override void Load()
        {
            // The label starts empty and is filled on the first Update.
            _elapsedTime = new Text(_fontManager.Load(FontKeys.Label), "", Color.White, new Vector2(10, 10));
            _zoneManager.Goto(ZoneKeys.Village1, Village1SceneKeys.House1);
        }

        public override void Reset()
        {
        }

        public override void Update(GameTime gametime)
        {
            // Update GameTimeManager with elapsed time
            _timeManager?.Update(gametime.ElapsedGameTime);
            
            // Guards against Update running before Load has created the label.
            if (_elapsedTime is not null && _timeManager is not null)
            {
                _elapsedTime.Content = $"Ingame Time: {_timeManager.InGameDate}";
            }

            _zoneManager?.CurrentZoneSceneManager?.Update(gametime);
        }

        public override void Draw(SpriteBatch spritebatch)
        {
            _elapsedTime?.Draw(spritebatch);
            // Drawn after the label, so the zone scene paints over it wherever they overlap.
            _zoneManager?.CurrentZoneSceneManager?.Draw(spritebatch);
        }
    }
}
