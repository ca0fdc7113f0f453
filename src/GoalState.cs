/// <summary>
/// Goal visibility states NONE, FADE, VISIBLE, valued 0-2; default NONE.
/// </summary>
public enum GoalState
{
    NONE,
    FADE,
    VISIBLE
}
