using System;

namespace Solvator.Controls.Roundable
{
    /// <summary>
    /// The edge of the content area that the tag strip lies along.
    /// </summary>
    public enum TagLocation
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// The corners of the border that are rounded.
    /// </summary>
    [Flags]
    public enum Corners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomRight = 4,
        BottomLeft = 8,
        All = TopLeft | TopRight | BottomRight | BottomLeft
    }

    /// <summary>
    /// Stretch fills the content area; Zoom fits the image in it, keeping its aspect.
    /// </summary>
    public enum SizeMode
    {
        Stretch,
        Zoom
    }
}
