/// <summary>
/// Three phases; _wait is 0, so an unset static field holds it.
/// </summary>
public enum config_State {_wait, _in, _out}
