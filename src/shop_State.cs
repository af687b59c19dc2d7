/// <summary>
/// shop_main's phases; _wait, the default value 0, makes Update do nothing.
/// </summary>
public enum shop_State {_wait, _in, _out}
