/// <summary>
/// Level states valued 0-2; an unassigned LevelState field reads PLAY.
/// </summary>
public enum LevelState
{
    PLAY,
    FAIL,
    MENU
}
