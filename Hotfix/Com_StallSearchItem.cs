/*
 * Represents one row in the stall search list. SetData stores a search result, the list's callback
 * and the row index, and shows the name, a check mark when Viewed is 1 and a greyed look when
 * Viewed is 2. A click checks that the stall entity still exists. If it does, the player walks to
 * the stall's coordinates, the row index is stored on StallManager and the callback runs, and on
 * arrival the stall is marked viewed and opened. A closed stall is marked 2 and greyed in place.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_StallSearchItem : IUIGeneral {

    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_stallsearchitem.prefab";

    public ReferenceCollector collector;

    public Image m_Img_StallIconBg;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_StallName;
    public GameObject m_Obj_Checked;
    /// <summary>
    /// Taken from the collector's own GameObject in OnInit rather than from the reference map.
    /// </summary>
    CustomButton m_Button;
    Proto_SearchStreetInfo m_StallData;
    Action m_Callback;
    int m_Index;


    void OnInit() {
        m_Button = collector.GetComponent<CustomButton>();
        // Added once in OnInit, so repeated SetData calls do not stack click listeners.
        m_Button.onClick.AddListener(OnClickButton);
    }
    void OnClear() {

    }

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {

        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if(_collector != null) {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        this.m_Img_StallIconBg = objs[0] as Image;
        this.m_Img_Icon = objs[1] as Image;
        this.m_Txt_StallName = objs[2] as TextMeshProUGUI;
        this.m_Obj_Checked = objs[3] as GameObject;

        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        this.collector = null;
        this.m_Img_StallIconBg = null;
        this.m_Img_Icon = null;
        this.m_Txt_StallName = null;
        this.m_Obj_Checked = null;
    }
    public void SetData(Proto_SearchStreetInfo stallData, Action Callback, int index) {
        m_Callback = Callback;
        m_StallData = stallData;
        m_Index = index;
        m_Txt_StallName.text = stallData.Name;
        // Viewed values: 1 shows the check mark, 2 greys the row, and any other value shows
        // neither.
        m_Obj_Checked.gameObject.SetActive(stallData.Viewed == 1);
        SetGray(stallData.Viewed == 2);
    }

    /// <summary>
    /// Greyscale uses a shared material from SpriteMaterialProvider; setting null restores each
    /// Image's default material.
    /// </summary>
    void SetGray(bool gray) {
        if(gray) {
            m_Button.SetGray();
            this.m_Img_StallIconBg.material = SpriteMaterialProvider.GetGreyscale();
            this.m_Img_Icon.material = SpriteMaterialProvider.GetGreyscale();
        } else {
            m_Button.SetNormal();
            this.m_Img_StallIconBg.material = null;
            this.m_Img_Icon.material = null;
        }
    }

    void OnClickButton() {

        if(m_StallData != null) {
            Vector2Int pos = new Vector2Int(m_StallData.X, m_StallData.Y);
            VenderEntity vender;
            // ObjIndex identifies the live stall entity. If the lookup fails, the data is set to 2
            // so that later SetData calls with the same object keep the row grey.
            if(!EntityContainer.TryGetStall(m_StallData.ObjIndex, out vender)) {
                Manager<NotifyManager>.Instance.Tip("目标摊位已收摊，请查看其他摊位");
                m_StallData.Viewed = 2;
                SetGray(true);
                return;
            }

            //导航
            Manager<PlayerManager>.Instance.playerEntity.MoveTo(pos, OnReachCallback);
            // Stored before the callback runs, and before the walk finishes, so StallManager
            // already holds this row's index when the callback executes.
            Manager<StallManager>.Instance.m_SearchViewIndex = m_Index;
            m_Callback.Invoke();
        }
    }

    /// <summary>
    /// HaveAtTarget counts as success, so a player already standing at the stall still opens it;
    /// any other failure leaves Viewed unchanged.
    /// </summary>
    void OnReachCallback(bool isReached, EWalkError errorCode) {

        if(isReached || errorCode == EWalkError.HaveAtTarget) {
            m_StallData.Viewed = 1;
            Manager<StallManager>.Instance.lookStall(m_StallData.Cdkey, PlayerDataHolder.SelectPlayerUid);
            Manager<StallManager>.Instance.needShowStallSearch = true;
        }
    }

}
