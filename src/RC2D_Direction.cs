/// <summary>
/// Directions in clockwise order, 0-3, so opposite directions differ by two.
/// </summary>
public enum RC2D_Direction
{
    LEFT,
    UP,
    RIGHT,
    DOWN
}
