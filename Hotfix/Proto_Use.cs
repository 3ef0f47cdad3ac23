/// <summary>
/// Whether a pet or item slot is taken: the value of their useFlag.
/// </summary>
public enum Proto_Use {
  Use_is = 1,
}
