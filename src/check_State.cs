//. checkpoint: not bought, bought, not checked, checked (not bought is the start)
public enum check_State {cp_buy_no, cp_buy, cp_check_no, cp_check}
