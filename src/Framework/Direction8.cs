namespace Framework
{
    /// <summary>
    /// The eight grid directions, clockwise from Up; Max counts them and marks "no direction".
    /// </summary>
    public enum Direction8
    {
        Up,
        RightUp,
        Right,
        RightDown,
        Down,
        LeftDown,
        Left,
        LeftUp,
        Max,
    }
}
