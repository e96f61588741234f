/*
 * Atlas contract exposing a settable list of its sprites.
 */
using System.Collections.Generic;

public interface IUIAtlas
{
    List<ISprite> ISpriteList { get; set; }
}
