// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
// zorder is not used: a group draws its elements in the order they were added.
using System.Collections.Generic;
using System.Linq;
using DinaFramework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DinaFramework.Core;

/// <summary>Elements placed and shown together: moving or hiding the group moves or hides its elements.</summary>
public class Group(Vector2 position, Vector2 dimensions, float zorder = 0) : Element
{
    private readonly List<Element> _elements = [];
    private Vector2 _position = position;
    private Vector2 _dimensions = dimensions;

    public void Add(Element element) => _elements.Add(element);

    public override Vector2 Position
    {
        get => _position;
        set
        {
            foreach (Element element in _elements)
                element.Position += value - _position;
            _position = value;
        }
    }

    /// <summary>As set, or else the extent of the elements from the group's position.</summary>
    public override Vector2 Dimensions
    {
        get => _dimensions != Vector2.Zero ? _dimensions
            : _elements.Aggregate(Vector2.Zero, (extent, element) => Vector2.Max(extent, element.Position + element.Dimensions - _position));
        set => _dimensions = value;
    }

    public override bool Visible
    {
        get => base.Visible;
        set
        {
            base.Visible = value;
            foreach (Element element in _elements)
                element.Visible = value;
        }
    }

    public override void Update(GameTime gametime) => _elements.ForEach(element => element.Update(gametime));

    public override void Draw(SpriteBatch spritebatch) => _elements.ForEach(element => element.Draw(spritebatch));
}
