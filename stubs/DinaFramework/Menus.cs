// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using DinaFramework.Graphics;
using DinaFramework.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DinaFramework.Menus;

public enum MenuAction { Up, Down, Left, Right, Select, Back }
public enum MenuItemState { Enabled, Disabled }

public class MenuItem(SpriteFont font, string text, Color color,
    Func<MenuItem, MenuItem> selection, Func<MenuItem, MenuItem> deselection, Func<MenuItem, MenuItem> activation)
    : Text(font, text, color, Vector2.Zero)
{
    public MenuItemState State { get; set; }
    public Color DisableColor { get; set; }
    internal Func<MenuItem, MenuItem> Selection => selection;
    internal Func<MenuItem, MenuItem> Deselection => deselection;
    internal Func<MenuItem, MenuItem> Activation => activation;

    public override void Draw(SpriteBatch spritebatch) => Draw(spritebatch, State == MenuItemState.Disabled ? DisableColor : Color, Vector2.Zero);
}

/// <summary>Titles with shadows and a column of items chosen with the keys given to SetActionKeys.</summary>
public class MenuManager(Vector2 itemsSpacing)
{
    private readonly List<(Text Title, Color ShadowColor, Vector2 ShadowOffset)> _titles = [];
    private readonly List<MenuItem> _items = [];
    private readonly Dictionary<MenuAction, Keys> _keys = [];
    private KeyboardState _previousKeyboard;
    private int _selected = -1;

    public IText AddTitle(SpriteFont font, string text, Vector2 position, Color color, Color shadowColor, Vector2 shadowOffset = default)
    {
        Text title = new(font, text, color, position);
        _titles.Add((title, shadowColor, shadowOffset));
        return title;
    }

    public void CenterTitles(Vector2 screenDimensions)
    {
        foreach (var (title, _, _) in _titles)
            title.Position = new Vector2((screenDimensions.X - title.Dimensions.X) / 2, title.Position.Y);
    }

    public MenuItem AddItem(SpriteFont font, string text, Color color,
        Func<MenuItem, MenuItem> selection, Func<MenuItem, MenuItem> deselection, Func<MenuItem, MenuItem> activation)
    {
        MenuItem item = new(font, text, color, selection, deselection, activation);
        _items.Add(item);
        return item;
    }

    public Vector2 ItemsDimensions => new(_items.Max(item => item.Dimensions.X),
        _items.Sum(item => item.Dimensions.Y) + itemsSpacing.Y * (_items.Count - 1));

    public Vector2 ItemsPosition
    {
        get => new(_items.Min(item => item.Position.X), _items[0].Position.Y);
        set
        {
            Vector2 move = value - ItemsPosition;
            _items.ForEach(item => item.Position += move);
        }
    }

    /// <summary>Stacks the items, each centred on the screen's width, the column in the screen's middle.</summary>
    public void CenterMenuItems(Vector2 screenDimensions)
    {
        float y = (screenDimensions.Y - ItemsDimensions.Y) / 2;
        foreach (MenuItem item in _items)
        {
            item.Position = new Vector2((screenDimensions.X - item.Dimensions.X) / 2, y);
            y += item.Dimensions.Y + itemsSpacing.Y;
        }
    }

    public void SetActionKeys(params (MenuAction Action, Keys Key)[] actionKeys)
    {
        foreach (var (action, key) in actionKeys)
            _keys[action] = key;
    }

    /// <summary>Selects the item at index; -1 selects none.</summary>
    public void Reset(int index)
    {
        if (_selected >= 0)
            _items[_selected].Deselection(_items[_selected]);
        _selected = -1;
        if (index >= 0)
            Select(index);
    }

    public void Update(GameTime gametime)
    {
        KeyboardState keyboard = Keyboard.GetState();
        bool Pressed(MenuAction action) => _keys.TryGetValue(action, out Keys key) && keyboard.IsKeyDown(key) && _previousKeyboard.IsKeyUp(key);
        bool down = Pressed(MenuAction.Down), up = Pressed(MenuAction.Up), select = Pressed(MenuAction.Select);
        _previousKeyboard = keyboard;

        if (down || up)
            Move(down ? 1 : -1);
        else if (select && _selected >= 0)
            _items[_selected].Activation(_items[_selected]);
    }

    public void Draw(SpriteBatch spritebatch)
    {
        foreach (var (title, shadowColor, shadowOffset) in _titles)
        {
            title.Draw(spritebatch, shadowColor, shadowOffset);
            title.Draw(spritebatch);
        }
        _items.ForEach(item => item.Draw(spritebatch));
    }

    // Moves the selection to the next enabled item in that direction, round the ends.
    private void Move(int step)
    {
        int index = _selected < 0 && step < 0 ? _items.Count : _selected;
        for (int tries = 0; tries < _items.Count; tries++)
        {
            index = (index + step + _items.Count) % _items.Count;
            if (_items[index].State != MenuItemState.Disabled)
            {
                Reset(index);
                return;
            }
        }
    }

    private void Select(int index)
    {
        _selected = index;
        _items[index].Selection(_items[index]);
    }
}
