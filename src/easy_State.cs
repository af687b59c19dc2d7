/// <summary>
/// Same values as shop_State, which shop_main drives as idle, opening, closing.
/// </summary>
public enum easy_State {_wait, _in, _out}
