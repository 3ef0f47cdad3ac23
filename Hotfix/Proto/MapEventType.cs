namespace Proto {
  /// <summary>
  /// Values are fixed and must match the server's numbering; new kinds take an unused number.
  /// </summary>
  public enum MapEventType {
    None = 0,
    /// <summary>
    /// npc
    /// </summary>
    NPC = 1,
    /// <summary>
    /// 敌人
    /// </summary>
    Enemy = 2,
    /// <summary>
    /// 转换地图
    /// </summary>
    Warp = 3,
    /// <summary>
    /// Door and Alternative carry no summary but keep fixed numbers 4 and 5.
    /// </summary>
    Door = 4,
    Alternative = 5,
    /// <summary>
    /// 朝
    /// </summary>
    WarpMorning = 6,
    /// <summary>
    /// 昼
    /// </summary>
    WarpNoon = 7,
    /// <summary>
    /// 夜
    /// </summary>
    WarpNight = 8,
    /// <summary>
    /// 家
    /// </summary>
    WarpHouse = 9,
    /// <summary>
    /// 物件
    /// </summary>
    WarpObject = 10,
    /// <summary>
    /// 進入房屋
    /// </summary>
    RoomIn = 11,
    /// <summary>
    /// 離開房屋
    /// </summary>
    RoomOut = 12,
    /// <summary>
    /// 任務結束
    /// </summary>
    End = 13,
  }
}
