/*
 * Static helpers that create launcher UI from prefabs loaded from Resources. Message boxes are
 * instantiated fresh on each call and handed their texts and callbacks. The linking panel and
 * update-loading panel live in static fields, so at most one of each exists; opening reuses or
 * skips the existing one, and closing destroys it and clears the field.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameSeerUIManager {
    private static GameObject linkingPanel;
    private static UpdateLoadingPanel updatePanel;

    #region 2021-08-26新增
    public static void ShowMessageBox(string msgTip, UnityAction okCallBack = null, UnityAction cancelCallBack = null,
        string txtBtnOk = "确定",
        string txtBtnCancel = "取消",
        string title = "温馨提示",
        bool showMask = false
    ) {
        // Each call creates a new box. The box destroys itself when a button is clicked, so
        // nothing here keeps a reference.
        var go = GameObject.Instantiate(Resources.Load<GameObject>("GameSeer/MessageUI/MessageBoxPanel1"));
        var msgbox = go.GetComponent<MessageBoxPanel1>();
        msgbox.ShowMessageBox(msgTip, okCallBack, cancelCallBack, txtBtnOk, txtBtnCancel, title, showMask);
    }

    public static void ShowMulityOpenMsgBox(UnityAction okCallBack = null) {
        var go = GameObject.Instantiate(Resources.Load<GameObject>("GameSeer/MessageUI/MessageBoxMulityOpen"));
        var msgbox = go.GetComponent<MessageBoxMulityOpen>();
        msgbox.ShowMessageBox(okCallBack);
    }


    /// <summary>
    /// 打开连接面板
    /// </summary>
    public static void OpenLinkingPanel() {
        // Opening while a panel exists does nothing, so repeated calls never stack panels.
        if (linkingPanel != null) {
            return;
        }
        linkingPanel = GameObject.Instantiate(Resources.Load<GameObject>("GameSeer/LinkingUI/LinkingPanel"));
    }

    /// <summary>
    /// 关闭连接面板
    /// </summary>
    public static void CloseLinkingPanel() {
        if (linkingPanel == null) {
            return;
        }
        GameObject.Destroy(linkingPanel);
        // Clearing the field lets the next OpenLinkingPanel create a new instance.
        linkingPanel = null;
    }

    /// <summary>
    /// 打开更新面板
    /// </summary>
    public static UpdateLoadingPanel OpenUpdateLoadingPanel() {
        // Returns the existing panel when there is one, so UpdateManager and
        // UpdateManager_Decompress drive the same instance.
        if (updatePanel == null) {
            updatePanel = GameObject.Instantiate(Resources.Load<GameObject>("GameSeer/UpdateUI/UpdateLoadingPanel")).GetComponent<UpdateLoadingPanel>();
        }

        return updatePanel;
    }

    /// <summary>
    /// 关闭更新面板
    /// </summary>
    public static void CloseUpdateLoadingPanel() {
        if (updatePanel != null) {
            // Destroys the whole GameObject, not just the panel component.
            GameObject.Destroy(updatePanel.gameObject);
            updatePanel = null;
        }
    }

    #endregion
}
