/// <summary>
/// LEFT through DOWN share RC2D_Direction's values 0-3; FINAL is 4, REST 5.
/// </summary>
public enum ShapeDirection
{
    LEFT,
    UP,
    RIGHT,
    DOWN,
    FINAL,
    REST
}
