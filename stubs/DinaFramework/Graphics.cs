// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
// It draws plainly with SpriteBatch and reads the mouse and keyboard through MonoGame; zorder is not used,
// elements are drawn in the order the scenes draw them.
using System;
using DinaFramework.Enums;
using DinaFramework.Events;
using DinaFramework.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DinaFramework.Graphics;

public abstract class Element
{
    public virtual Vector2 Position { get; set; }
    public virtual Vector2 Dimensions { get; set; }
    public virtual bool Visible { get; set; } = true;
    public virtual void Update(GameTime gametime) { }
    public abstract void Draw(SpriteBatch spritebatch);
}

internal static class Shapes
{
    private static Texture2D _pixel;

    public static Texture2D Pixel(GraphicsDevice device)
    {
        if (_pixel == null || _pixel.GraphicsDevice != device)
        {
            _pixel = new Texture2D(device, 1, 1);
            _pixel.SetData([Color.White]);
        }
        return _pixel;
    }

    public static void Fill(SpriteBatch spritebatch, Rectangle bounds, Color color) => spritebatch.Draw(Pixel(spritebatch.GraphicsDevice), bounds, color);

    public static void Border(SpriteBatch spritebatch, Rectangle bounds, Color color, int thickness)
    {
        Fill(spritebatch, new Rectangle(bounds.X, bounds.Y, bounds.Width, thickness), color);
        Fill(spritebatch, new Rectangle(bounds.X, bounds.Bottom - thickness, bounds.Width, thickness), color);
        Fill(spritebatch, new Rectangle(bounds.X, bounds.Y, thickness, bounds.Height), color);
        Fill(spritebatch, new Rectangle(bounds.Right - thickness, bounds.Y, thickness, bounds.Height), color);
    }
}

/// <summary>A text aligned in its box; the box is the text's own size unless Dimensions is set.</summary>
public class Text(SpriteFont font, string content, Color color, Vector2 position,
    HorizontalAlignment alignX = HorizontalAlignment.Left, VerticalAlignment alignY = VerticalAlignment.Top, float zorder = 0) : Element, IText
{
    private Vector2? _dimensions;

    public string Content { get; set; } = content;
    public Color Color { get; set; } = color;
    public override Vector2 Position { get; set; } = position;
    public Vector2 TextDimensions => font.MeasureString(Content);
    internal SpriteFont Font => font;
    public override Vector2 Dimensions { get => _dimensions ?? TextDimensions; set => _dimensions = value; }

    public override void Draw(SpriteBatch spritebatch) => Draw(spritebatch, Color, Vector2.Zero);

    internal void Draw(SpriteBatch spritebatch, Color color, Vector2 offset)
    {
        if (Visible)
            spritebatch.DrawString(font, Content, Vector2.Floor(Position + offset + (Dimensions - TextDimensions) * new Vector2((int)alignX, (int)alignY) / 2), color);
    }
}

/// <summary>A rectangle of colour, or an image tinted by BackgroundColor, with an optional border.</summary>
public class Panel : Element
{
    protected Texture2D _image;

    public Color BackgroundColor { get; set; }
    public Color BorderColor { get; set; }
    public int BorderThickness { get; set; }

    public Panel(Vector2 position, Vector2 dimensions, Color backgroundColor, int borderThickness = 0)
    {
        Position = position;
        Dimensions = dimensions;
        BackgroundColor = backgroundColor;
        BorderThickness = borderThickness;
    }

    public Panel(Vector2 position, Vector2 dimensions, Texture2D image) : this(position, dimensions, Color.White) => _image = image;

    public override void Draw(SpriteBatch spritebatch)
    {
        if (Visible)
            Draw(spritebatch, _image, Dimensions, BackgroundColor);
    }

    protected void Draw(SpriteBatch spritebatch, Texture2D image, Vector2 dimensions, Color color)
    {
        Rectangle bounds = new(Position.ToPoint(), dimensions.ToPoint());
        spritebatch.Draw(image ?? Shapes.Pixel(spritebatch.GraphicsDevice), bounds, color);
        if (BorderThickness > 0)
            Shapes.Border(spritebatch, bounds, BorderColor, BorderThickness);
    }

    protected bool Contains(Point point) => new Rectangle(Position.ToPoint(), Dimensions.ToPoint()).Contains(point);
}

/// <summary>A panel with a centred text, clicked when the left mouse button is released over it.</summary>
public class Button : Panel
{
    private readonly Text _text;
    private Texture2D _hoverImage;
    private Vector2 _hoverDimensions;
    private Color? _hoverColor;
    private bool _hovered;
    private ButtonState _previousLeftButton;

    public event EventHandler<ButtonEventArgs> OnClicked;

    public Color TextColor { get => _text.Color; set => _text.Color = value; }

    public Button(Vector2 position, Vector2 size, SpriteFont font, string text, Color textColor, Action<Button> onClick = null)
        : base(position, size, Color.Transparent)
    {
        _text = new Text(font, text, textColor, position, HorizontalAlignment.Center, VerticalAlignment.Middle);
        if (onClick != null)
            OnClicked += (sender, eventArgs) => onClick(this);
    }

    public Button(Vector2 position, Vector2 size, SpriteFont font, string text, Color textColor, Texture2D backgroundImage, Action<Button> onClicked = null)
        : this(position, size, font, text, textColor, onClicked)
    {
        _image = backgroundImage;
        BackgroundColor = Color.White;
    }

    public void SetHoverImage(Texture2D image, Vector2 dimensions)
    {
        _hoverImage = image;
        _hoverDimensions = dimensions;
    }

    public void SetHoverColor(Color color) => _hoverColor = color;

    public override void Update(GameTime gametime)
    {
        if (!Visible)
            return;
        MouseState mouse = Mouse.GetState();
        _hovered = Contains(mouse.Position);
        bool clicked = _hovered && _previousLeftButton == ButtonState.Pressed && mouse.LeftButton == ButtonState.Released;
        _previousLeftButton = mouse.LeftButton;
        if (clicked)
            OnClicked?.Invoke(this, new ButtonEventArgs());
    }

    public override void Draw(SpriteBatch spritebatch)
    {
        if (!Visible)
            return;
        bool hoverImage = _hovered && _hoverImage != null;
        Draw(spritebatch, hoverImage ? _hoverImage : _image, hoverImage ? _hoverDimensions : Dimensions,
            _hovered && _hoverColor.HasValue ? _hoverColor.Value : BackgroundColor);
        _text.Position = Position;
        _text.Dimensions = Dimensions;
        _text.Draw(spritebatch);
    }
}

/// <summary>A field that takes the letters, digits and spaces typed on the keyboard; Back erases.</summary>
public class InputText : Panel
{
    private readonly Text _text;
    private readonly Text _placeholder;
    private readonly Vector2 _padding;
    private KeyboardState _previousKeyboard;

    public string Content { get => _text.Content; set => _text.Content = value; }

    public InputText(SpriteFont font, string content, Color textColor, string placeholder, Color placeholderColor,
        Vector2 position, Vector2 dimensions, Vector2 padding, Color backgroundColor, Color borderColor)
        : base(position, dimensions, backgroundColor, 1)
    {
        BorderColor = borderColor;
        _padding = padding;
        _text = new Text(font, content, textColor, position, HorizontalAlignment.Left, VerticalAlignment.Middle);
        _placeholder = new Text(font, placeholder, placeholderColor, position, HorizontalAlignment.Left, VerticalAlignment.Middle);
    }

    public override void Update(GameTime gametime)
    {
        if (!Visible)
            return;
        KeyboardState keyboard = Keyboard.GetState();
        bool shift = keyboard.IsKeyDown(Keys.LeftShift) || keyboard.IsKeyDown(Keys.RightShift);
        foreach (Keys key in keyboard.GetPressedKeys())
        {
            if (_previousKeyboard.IsKeyDown(key))
                continue;
            if (key == Keys.Back && Content.Length > 0)
                Content = Content[..^1];
            char typed = key switch
            {
                >= Keys.A and <= Keys.Z => (char)((shift ? 'A' : 'a') + (key - Keys.A)),
                >= Keys.D0 and <= Keys.D9 => (char)('0' + (key - Keys.D0)),
                Keys.Space => ' ',
                _ => '\0'
            };
            if (typed != '\0' && _text.TextDimensions.X + _text.Font.MeasureString(typed.ToString()).X <= Dimensions.X - 2 * _padding.X)
                Content += typed;
        }
        _previousKeyboard = keyboard;
    }

    public override void Draw(SpriteBatch spritebatch)
    {
        if (!Visible)
            return;
        base.Draw(spritebatch);
        Text shown = Content.Length > 0 ? _text : _placeholder;
        shown.Position = Position + _padding;
        shown.Dimensions = Dimensions - 2 * _padding;
        shown.Draw(spritebatch);
    }
}
