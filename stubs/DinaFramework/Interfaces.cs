// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
using Microsoft.Xna.Framework;

namespace DinaFramework.Interfaces;

public interface IText
{
    string Content { get; set; }
    Vector2 Position { get; set; }
    Vector2 Dimensions { get; set; }
}
