/// <summary>
/// Three states, _wait, _in and _out, valued 0, 1 and 2 in that order.
/// </summary>
public enum skip_State {_wait, _in, _out}
