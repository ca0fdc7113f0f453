/// <summary>
/// Shape control states; the first four match GoalControlState's values, plus OUTSIDE (4).
/// </summary>
public enum ShapeControlState
{
    NONE,
    ANIMATING,
    ERROR,
    GOAL,
    OUTSIDE
}
