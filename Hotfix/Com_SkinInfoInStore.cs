/*
 * Shows a store card for a skin: its name, a duration label and a character preview. Widgets are
 * bound by index from the reference collector, then OnInit builds the character entity from the
 * Com_Character displayer. SetData reads the shop entry's Args array, using index 2 as the
 * duration in seconds and index 1 as the character id passed to the display system.
 */
using System;
using TMPro;
using UnityEngine;

public class Com_SkinInfoInStore : IUIGeneral {

    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_skininfoinstore.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_SkinName;
    public TextMeshProUGUI m_Txt_SkinTime;
    public Com_Character m_Com_Character;

    private UICharacterEntity mCharacterEntity;

    void OnInit() {
        this.mCharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
    }
    void OnClear() {
        this.mCharacterEntity.Destroy();
        this.mCharacterEntity = null;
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

    /// <summary>
    /// The reference map order must match: 0 name text, 1 time text, 2 character block.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        m_Txt_SkinName = objs[0] as TextMeshProUGUI;
        m_Txt_SkinTime = objs[1] as TextMeshProUGUI;
        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(objs[2] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        this.collector = null;
        this.m_Txt_SkinName = null;
        this.m_Txt_SkinTime = null;
        m_Com_Character.ClearGeneralObjects();
        this.m_Com_Character = null;
    }

    public void SetData(Proto_ShopItemData skinData) {
        if(skinData == null) {
            return;
        }
        m_Txt_SkinName.text = skinData.Item[0].Item.Name;
        // A duration of zero or below shows the permanent label instead of a length.
        if(skinData.Args[2] <= 0) {
            m_Txt_SkinTime.text = "永久";
        } else {
            // Only the largest non-zero unit is shown: 90000 seconds is 1 day 1 hour and displays
            // as 1 day, and anything under one minute leaves the text empty.
            TimeSpan ts = TimeSpan.FromSeconds(skinData.Args[2]);
            string timeDes = "";
            if(ts.Days > 0) {
                timeDes += string.Format("{0}天", ts.Days);
            } else if(ts.Hours > 0) {
                timeDes += string.Format("{0}小时", ts.Hours);
            } else if(ts.Minutes > 0) {
                timeDes += string.Format("{0}分", ts.Minutes);
            }
            m_Txt_SkinTime.text = timeDes;
        }
        // Args[1] is cast to uint and used as the character id; the other arguments are passed as
        // zero and an empty string.
        mCharacterEntity.UIDisplaySys.SetCharacter((uint)skinData.Args[1], 0, 0, "");
    }

}
