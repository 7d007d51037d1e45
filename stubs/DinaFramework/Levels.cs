// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
// It reads a Tiled .tmx map from the content folder: its groups, object layers and objects (id, name, class,
// bounds, properties). Tile layers and tilesets are not read: each object of a visible layer is drawn as a
// rectangle of its layer's colour, scaled by Level.Scale. isMultiFile and the assembly are not used.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DinaFramework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DinaFramework.Levels;

public interface ILayer
{
    bool Visible { get; set; }

    /// <summary>The name of the group that holds the layer.</summary>
    string Parent { get; }
}

/// <summary>An object layer, or with TiledGroup a group of layers.</summary>
public class TiledLayer : ILayer
{
    private readonly TiledGroup _group;

    internal TiledLayer(XElement element, TiledGroup group)
    {
        _group = group;
        Name = (string)element.Attribute("name");
        Visible = (string)element.Attribute("visible") != "0";
        Color = ColorOf((string)element.Attribute("color") ?? "#a0a0a4");
        Objects = element.Elements("object").Select(obj => new TiledObject(obj, this)).ToList();
    }

    public string Name { get; }
    public bool Visible { get; set; }
    public string Parent => _group?.Name;
    internal Color Color { get; }
    internal List<TiledObject> Objects { get; }
    internal bool Shown => Visible && (_group?.Shown ?? true);

    // Tiled writes #RRGGBB or #AARRGGBB.
    private static Color ColorOf(string hex)
    {
        uint argb = uint.Parse(hex.TrimStart('#'), NumberStyles.HexNumber) | (hex.Length == 7 ? 0xFF000000 : 0);
        return new Color((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb, (byte)(argb >> 24));
    }
}

public class TiledGroup : TiledLayer
{
    internal TiledGroup(XElement element, TiledGroup group) : base(element, group) { }
}

public class TiledProperty<T>(T value)
{
    public T Value { get; } = value;
}

public class TiledObject
{
    private readonly TiledLayer _layer;
    private readonly bool _visible;
    private readonly Dictionary<string, string> _properties;

    internal TiledObject(XElement element, TiledLayer layer)
    {
        _layer = layer;
        _visible = (string)element.Attribute("visible") != "0";
        Id = (int)element.Attribute("id");
        Name = (string)element.Attribute("name");
        Class = (string)element.Attribute("class") ?? (string)element.Attribute("type");
        Bounds = new Rectangle((int)(float?)element.Attribute("x"), (int)(float?)element.Attribute("y"),
            (int)((float?)element.Attribute("width") ?? 0), (int)((float?)element.Attribute("height") ?? 0));
        _properties = element.Element("properties")?.Elements("property")
            .ToDictionary(property => (string)property.Attribute("name"), property => (string)property.Attribute("value") ?? property.Value) ?? [];
    }

    public int Id { get; }
    public string Name { get; }
    public string Class { get; }
    public Rectangle Bounds { get; set; }

    /// <summary>False while the object, its layer or a group above it is hidden.</summary>
    public bool Visible => _visible && _layer.Shown;

    /// <summary>The name of the layer that holds the object.</summary>
    public string Parent => _layer.Name;
    internal Color Color => _layer.Color;

    public bool Contains(Point point) => Bounds.Contains(point);

    /// <summary>The property converted to T, null when the object has no property of that name.</summary>
    public TiledProperty<T> GetPropertyAs<T>(string name) => _properties.TryGetValue(name, out string value)
        ? new TiledProperty<T>((T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture)) : null;
}

public class Level
{
    private readonly List<TiledLayer> _layers = [];

    internal Level(XElement map) => Read(map, null);

    public Vector2 Scale { get; set; } = Vector2.One;
    public IEnumerable<TiledGroup> Groups => _layers.OfType<TiledGroup>();
    private IEnumerable<TiledObject> Objects => _layers.SelectMany(layer => layer.Objects);

    /// <summary>The object layer or the group of that name.</summary>
    public ILayer GetLayer(string name) => _layers.Find(layer => layer.Name == name);
    public TiledObject GetObjectFromName(string name) => Objects.FirstOrDefault(obj => obj.Name == name);
    public TiledObject GetObjectFromId(int id) => Objects.FirstOrDefault(obj => obj.Id == id);
    public IReadOnlyList<TiledObject> GetObjectsFromClass(string className) => Objects.Where(obj => obj.Class == className).ToList();

    public void Draw(SpriteBatch spritebatch)
    {
        foreach (TiledObject obj in Objects.Where(obj => obj.Visible))
        {
            Rectangle bounds = obj.Bounds;
            Shapes.Fill(spritebatch, new Rectangle((int)(bounds.X * Scale.X), (int)(bounds.Y * Scale.Y),
                (int)(bounds.Width * Scale.X), (int)(bounds.Height * Scale.Y)), obj.Color);
        }
    }

    private void Read(XElement parent, TiledGroup group)
    {
        foreach (XElement element in parent.Elements())
        {
            if (element.Name == "objectgroup")
                _layers.Add(new TiledLayer(element, group));
            else if (element.Name == "group")
            {
                TiledGroup child = new(element, group);
                _layers.Add(child);
                Read(element, child);
            }
        }
    }
}

public class LevelManager(ContentManager content)
{
    public Level Load(string mapKey, bool isMultiFile, Assembly assembly)
    {
        using Stream stream = TitleContainer.OpenStream(Path.Combine(content.RootDirectory, mapKey + ".tmx"));
        return new Level(XDocument.Load(stream).Root);
    }
}
