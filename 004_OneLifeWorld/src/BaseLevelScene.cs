/*
 * Loads a Tiled map for a world scene, moves the player object with the arrow keys on each update
 * and moves it elsewhere when its top-left point is inside a visible door object. Load must run
 * before Reset, Update or Draw, because they all use the level, player and door list it sets. A
 * door with a string ToScene property stores its ToLocation name as the shared MapRespawnPoint
 * resource and switches scene; Reset in the next scene reads that resource to place the player. A
 * door with an integer ToLocation moves the player within the same map and then calls
 * ChangeLocationInMap.
 */
using DinaFramework.Levels;
using DinaFramework.Scenes;
using DinaFramework.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace OneLife.World;

/// <summary>
/// This class contains specific logic for the game world with Tiled (.tmx) map
/// </summary>
public abstract class BaseLevelScene(SceneManager sceneManager) : Scene(sceneManager)
{
    protected Level _level;
    protected TiledObject _player;
    protected IReadOnlyList<TiledObject> _doors;
    protected TiledObject _respawnLocation;

    protected abstract string MapKey { get; }
    protected virtual Vector2? CustomScale => null;

    public override void Load()
    {
        LevelManager levelManager = new(Content);
        _level = levelManager.Load(MapKey, isMultiFile: true, GetType().Assembly);
        if (CustomScale.HasValue)
        {
            _level.Scale = CustomScale.Value;
        }
        // The map must name the player object exactly Player and give door objects the class Door.
        _player = _level.GetObjectFromName("Player");
        _doors = _level.GetObjectsFromClass("Door");
    }

    public override void Reset()
    {

        // HandleDoors writes this resource before a scene change; if no object has that name, the
        // player keeps its current position.
        string respawnPointName = SceneManager.GetResource<string>("MapRespawnPoint");

        _respawnLocation = _level.GetObjectFromName(respawnPointName);

        if (_respawnLocation != null)
        {
            // Only the position is copied; the player's width and height stay the same.
            _player.Bounds = new(_respawnLocation.Bounds.X, _respawnLocation.Bounds.Y, _player.Bounds.Width, _player.Bounds.Height);
        }
    }

    public override void Update(GameTime gametime)
    {
        HandleMovement();
        HandleDoors();
    }

    public override void Draw(SpriteBatch spritebatch)
    {
        _level.Draw(spritebatch);
    }

    protected virtual void HandleMovement()
    {
        // Speed is 2 map units per Update, and only one key is read at a time, so there is no
        // diagonal move: holding Up and Left gives (0, -2).
        int velocity = 2;
        int x = 0, y = 0;

        KeyboardState keyboardState = Keyboard.GetState();
        if (keyboardState.IsKeyDown(Keys.Up))
        {
            y = -velocity;
            //if vertical movement is applied, no horizontal move
        }
        else if (keyboardState.IsKeyDown(Keys.Down))
        {
            y = velocity;
        }
        else if (keyboardState.IsKeyDown(Keys.Left))
        {
            x = -velocity;
        }
        else if (keyboardState.IsKeyDown(Keys.Right))
        {
            x = velocity;
        }
        _player.Bounds = new(_player.Bounds.X + x,
                                _player.Bounds.Y + y,
                                _player.Bounds.Width,
                                _player.Bounds.Height);
    }

    protected virtual void HandleDoors()
    {
        foreach (TiledObject door in _doors)
        {
            // Only the player's top-left point (Bounds.Location) is tested against the door.
            if (door.Visible && door.Contains(_player.Bounds.Location))
            {
                TiledProperty<string> toSceneKey = door.GetPropertyAs<string>("ToScene");
                // ToScene is checked first, so a door that has it never takes the same-map branch
                // below.
                if (toSceneKey != null)
                {
                    //Multifile scene
                    TiledProperty<string> toLocationKey = door.GetPropertyAs<string>("ToLocation");
                    SceneManager.AddResource("MapRespawnPoint", toLocationKey.Value);
                    SetCurrentScene(Key<SceneTag>.FromString(toSceneKey.Value), false);
                    // Returning here means only the first matching door acts in a frame.
                    return;
                }
                // Otherwise ToLocation is read as an object id in this map; if there is no such
                // property or object, the loop goes on to the next door.
                TiledProperty<int> toLocationId = door.GetPropertyAs<int>("ToLocation");
                if (toLocationId != null)
                {
                    //Same scene
                    TiledObject toLocation = _level.GetObjectFromId(toLocationId.Value);
                    if (toLocation != null)
                    {
                        _player.Bounds = new(toLocation.Bounds.Location, _player.Bounds.Size);
                        ChangeLocationInMap(toLocation);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The base version does nothing; subclasses override it to react after a same-map move, for
    /// example by showing other layer groups.
    /// </summary>
    protected virtual void ChangeLocationInMap(TiledObject location)
    {
        //we do nothing in multilevel map
        return;
    }
}
