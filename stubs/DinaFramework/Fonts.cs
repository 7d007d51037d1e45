// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
using DinaFramework.Services;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DinaFramework.Fonts;

public sealed class FontTag;

/// <summary>Fonts by key: a key's value is the font's asset name in the content.</summary>
public class FontManager(ContentManager content)
{
    public SpriteFont Load(Key<FontTag> key) => content.Load<SpriteFont>(key.Value);
}
