using DinaFramework.Graphics;
using DinaFramework.Levels;
using DinaFramework.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OneLife.Core.Keys.Zones;

namespace OneLife.World.Village1.Scenes;

public class House1Scene(SceneManager sceneManager) : BaseLevelScene(sceneManager)
{

    protected override string MapKey => Village1SceneKeys.House1.Value;
    /// <summary>
    /// Both axes are doubled. BaseLevelScene.Load applies this after loading the map.
    /// </summary>
    protected override Vector2? CustomScale => new Vector2(2f, 2f);

    public override void Load()
    {
        base.Load();
    }


    /// <summary>
    /// This replaces the base Reset entirely. Every group is hidden first, and then only the
    /// starting room's layer is shown.
    /// </summary>
    public override void Reset()
    {
        //Hide all layers from Groups

        foreach(TiledGroup group in _level.Groups)
        {
            group.Visible = false;
        }

        string respawnPointName = SceneManager.GetResource<string>("MapRespawnPoint");

        _respawnLocation = _level.GetObjectFromName(respawnPointName);

        //Note
        // MainRoom = Where the box is and where the respawn point is
        // ChildBedroom = where the Child's bedroom is

        string toShow = _respawnLocation == null ? "ChildBedroom" : "MainRoom";

        // With no matching respawn point the player starts in ChildBedroom, otherwise in MainRoom.
        ILayer show = _level.GetLayer(toShow);
        if(show != null)
        {
            show.Visible = true;
        }

        //in case respawn point from the map not exist
        if(_respawnLocation == null)
            _respawnLocation = _level.GetObjectFromId(8); //IMPORTANT : This is taken from the map itself
            //TIP : If you move it in Tiled, you'll have to change this -^ value

        _player.Bounds = new Rectangle(_respawnLocation.Bounds.X, _respawnLocation.Bounds.Y, _player.Bounds.Width, _player.Bounds.Height);

    }

    public override void Update(GameTime gametime)
    {
        base.Update(gametime);
    }

    protected override void ChangeLocationInMap(TiledObject location)
    {
        //In our case, we use a naming convention inside property
        //It allow us to simply get the layer name with the location
        //We can then apply a new visibility.
        string layerName = location.Parent;
        // location.Parent must name a layer. If none matches, group visibility stays as it was.
        ILayer visibleLayer = _level.GetLayer(layerName);
        if (visibleLayer != null)
        {
            //we change visibility of groups
            foreach (TiledGroup group in _level.Groups)
            {
                // Only the group named by the layer's Parent stays visible, which hides every
                // other room.
                group.Visible = group.Name == visibleLayer.Parent;
            }
        }

    }

    public override void Draw(SpriteBatch spritebatch)
    {
        base.Draw(spritebatch);
    }
}
