/// <summary>
/// Top-level game modes; a default-initialised GameState is MENU, value 0.
/// </summary>
public enum GameState
{
    MENU,
    GAME,
    DEAD,
    FINSHED,
    PAUSE
}
