/*
 * Three UI scale choices, stored as fixed integers 0 to 2.
 */
using System;

[Serializable]
public enum UiScaleMode
{
    MatchWidth = 0,
    MatchHeight = 1,
    Stretch = 2
}
