/// <summary>
/// NONE takes 0, so each direction is one above its RC2D_Direction value.
/// </summary>
public enum SwipeDirection
{
    NONE,
    LEFT,
    UP,
    RIGHT,
    DOWN
}
