/*
 * Enumerations shared across the game: sound identifiers, grid anchoring and direction, screen
 * anchors, and CreateYaoType sources.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public enum SoundType
{
    bg1,
    bg2,
    btn,
    monstersound,
    danyaohecheng,
    leisheng,
}

public enum GridAnchor
{
    Center,
    Left,
}

public enum GridDirect
{
    Horizontal,
    Vertical,
}

public enum Anchor
{
    /// <summary>
    /// Nine positions: four corners, four edge midpoints, and Middle.
    /// </summary>
    LeftTop, LeftBottom, Left,
    RightTop, RightBottom, Right,
    Top, Bottom, Middle
}
 
public enum CreateYaoType
{
    DanLu,
    BaoXiang,
    BaoXiangS
}
