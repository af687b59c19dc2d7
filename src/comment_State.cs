/// <summary>
/// _wait is value 0, so an unassigned field of this type starts there.
/// </summary>
public enum comment_State {_wait, _in, _out}
