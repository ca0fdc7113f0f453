/// <summary>
/// Goal control states, numbered 0 to 3; NONE is the default value.
/// </summary>
public enum GoalControlState
{
    NONE,
    ANIMATING,
    ERROR,
    GOAL
}
