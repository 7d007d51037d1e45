/*
 * Maps each zone key to the ZoneFactory registered for it and tracks the current zone, so Goto can
 * unload the zone being left before entering the next. Factories register themselves here from
 * their constructors. Registering the same key again replaces the earlier factory.
 */
using System;
using System.Collections.Generic;
using DinaFramework.Services;
using OneLife.Core.Keys.Zones;

namespace OneLife.ZoneSystems
{
    public class ZoneManager
    {
        private readonly Dictionary<Key<ZoneTag>, ZoneFactory> _factories = new();
        private Key<ZoneTag> _currentZone;
        
        public void RegisterZoneFactory(Key<ZoneTag> zoneKey, ZoneFactory factory)
        {
            _factories[zoneKey] = factory;
        }
        public void Goto(Key<ZoneTag> zone, Key<DinaFramework.Scenes.SceneTag> scene)
        {
            if (!_factories.TryGetValue(zone, out var factory))
                throw new InvalidOperationException($"No factory registered for zone {zone}");

            // Décharger la zone précédente (et ses SceneManager)
            if (_currentZone != default(Key<ZoneTag>) && _currentZone != zone)
            {
                if (_factories.TryGetValue(_currentZone, out var oldFactory))
                    oldFactory.Unload();
            }

            // The old zone is unloaded before the new scene is set, and _currentZone changes only
            // after SetScene returns. Going to a scene in the current zone unloads nothing and
            // only switches scene.
            factory.SetScene(scene);
            _currentZone = zone;
        }

        public bool IsSceneInZone(Key<ZoneTag> zoneKey, Key<DinaFramework.Scenes.SceneTag> sceneKey)
        {
            return _factories.TryGetValue(zoneKey, out var f) && f.HasScene(sceneKey);
        }

        public DinaFramework.Scenes.SceneManager CurrentZoneSceneManager =>
            _factories.TryGetValue(_currentZone, out var factory) ? factory.SceneManager : null;
    }

}
