/// <summary>
/// NPC相关
/// </summary>
public enum NPC_TYPE_EVENT
{
    /// <summary>
    /// Implicit values from 0; append new events at the end.
    /// </summary>
    CLOSE,                      // npc界面关闭
    WINDOWS_MESSAGE,            // 子界面消息
    REFRESH_NPC_SHOP,           // 刷新商店界面
    CLOSE_NPC_SHOP,             // 关闭商店界面
    REFRESH_CURE,               // 刷新治疗界面
}
