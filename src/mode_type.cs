/// <summary>
/// Picks which scene music object xBGM looks up: bgmMain or bgmGame.
/// </summary>
public enum mode_type {mode_main, mode_game}
