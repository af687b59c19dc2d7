/// <summary>
/// Two states, NONE and START; NONE is the enum's default (zero) value.
/// </summary>
public enum xEffect_State {NONE, START}
