/// <summary>
/// shop_char_main's phases; setShow enters _in, setHide enters _out, both ending in _wait.
/// </summary>
public enum shop_char_State {_wait, _in, _out}
