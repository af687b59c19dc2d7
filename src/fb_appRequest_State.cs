/// <summary>
/// Same values as shop_State; _wait, being 0, is the default.
/// </summary>
public enum fb_appRequest_State {_wait, _in, _out}
