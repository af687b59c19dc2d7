/// <summary>
/// Declares three states, _wait, _in and _out, numbered 0 to 2 by order.
/// </summary>
public enum unlimit_res_State {_wait, _in, _out}
