public enum E {NONE, START}
