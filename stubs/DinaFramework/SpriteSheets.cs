// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
// A sheet is a texture in the content with, beside it, an XML list of its sub-textures:
// <TextureAtlas><SubTexture name="..." x="..." y="..." width="..." height="..."/></TextureAtlas>
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DinaFramework.SpriteSheets;

public class SpriteSheet(Texture2D texture, Dictionary<string, Rectangle> subTextures)
{
    public Texture2D Texture { get; } = texture;
    public IReadOnlyDictionary<string, Rectangle> SubTextures { get; } = subTextures;
}

public static class SpriteSheetLoader
{
    public static SpriteSheet Load(ContentManager content, string name)
    {
        using Stream stream = TitleContainer.OpenStream(Path.Combine(content.RootDirectory, name + ".xml"));
        return new SpriteSheet(content.Load<Texture2D>(name), XDocument.Load(stream).Root.Elements("SubTexture").ToDictionary(
            element => (string)element.Attribute("name"),
            element => new Rectangle((int)element.Attribute("x"), (int)element.Attribute("y"), (int)element.Attribute("width"), (int)element.Attribute("height"))));
    }

    /// <summary>A new texture holding the named part of the sheet.</summary>
    public static Texture2D LoadSubTexture(GraphicsDevice device, SpriteSheet sheet, string name)
    {
        Rectangle bounds = sheet.SubTextures[name];
        Color[] pixels = new Color[bounds.Width * bounds.Height];
        sheet.Texture.GetData(0, bounds, pixels, 0, pixels.Length);
        Texture2D texture = new(device, bounds.Width, bounds.Height);
        texture.SetData(pixels);
        return texture;
    }
}
