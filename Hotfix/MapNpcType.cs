/// <summary>
/// Values are explicit: 0 none, 1 talk, 2 enemy.
/// </summary>
public enum MapNpcType {
  None = 0,
  Talk = 1,		// 對態(talk)
  Enemy = 2,	// 敵對(enemy)
}
