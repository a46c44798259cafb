/// <summary>
/// Top-level game states: GS_READY 0, GS_GAME 1, GS_EDITOR 2.
/// </summary>
public enum EGameState {
    GS_READY,
    GS_GAME,
    GS_EDITOR
}
