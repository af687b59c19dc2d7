/// <summary>
/// Three states; _wait is 0, so a default-initialized field starts there.
/// </summary>
public enum mode_select_State {_wait, _cls, _adv}
