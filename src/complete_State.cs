/// <summary>
/// Same three values as shop_State; _wait, being 0, is the default.
/// </summary>
public enum complete_State {_wait, _in, _out}
