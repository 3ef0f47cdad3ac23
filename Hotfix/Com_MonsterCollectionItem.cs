/*
 * Fills one cell of the monster collection list. SetData looks up the enemy config by the entry's
 * Id, shows its head, name and lock overlay, and writes all attribute bonuses into one rich-text
 * line. InitGeneralObjects binds the prefab references and then hooks the cell's own button, which
 * reports the stored index through the callback from SetData. SetSelect toggles the selection
 * frame on its own, and ClearGeneralObjects drops the callback so that a later click reports
 * nothing.
 */
using System;
using System.Text;

using UnityEngine;
using UnityEngine.UI;

public class Com_MonsterCollectionItem : IUIGeneral {
    public const string RESPATH =
        "assets/res/prefabs/ui/panels/roleinfopanel/com_monstercollectionitem.prefab";

    #region ExportFields
    public ReferenceCollector collector;
    public GameObject m_Obj_Select; // objselect
    public TMPro.TextMeshProUGUI m_Txt_Attrs; // txtattrs
    public Com_PetHead m_Com_PetHead;
    public GameObject m_Obj_Lock; // objlock
    public TMPro.TextMeshProUGUI m_Txt_petName; // txtpetName
    #endregion

    public CustomButton Button;
    private Action<int> m_Action;
    public int m_Index;
    private void OnInit()
    {
        // The CustomButton must sit on the same GameObject as the ReferenceCollector. The listener
        // is added once here, and SetData only swaps m_Action, so refilling the cell never stacks
        // listeners.
        Button = collector.GetComponent<CustomButton>();
        Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear() {
        m_Action = null;
    }

    #region UIBase

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] tmpObjectArray = collector.ReferenceMap;
        m_Obj_Select = tmpObjectArray[0] as GameObject;
        m_Txt_Attrs = tmpObjectArray[1] as TMPro.TextMeshProUGUI;
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(tmpObjectArray[2] as ExportUI);
        m_Obj_Lock = tmpObjectArray[3] as GameObject;
        m_Txt_petName = tmpObjectArray[4] as TMPro.TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        collector = null;
        m_Obj_Select = null;
        m_Txt_Attrs = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Obj_Lock = null;
        m_Txt_petName = null;
    }
    #endregion

    public void SetData(cfg.Pet.PetCollectBookListConfig config, int rIndex, bool state, Action<int> action)
    {
        m_Action = action;
        m_Index = rIndex;
        var enemy = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(config.Id);
        m_Com_PetHead.SetData(enemy,false);

        m_Obj_Lock.SetActive(!state);

        StringBuilder sb = new StringBuilder();
        foreach (var item in config.Attr) {
            // GetAttrName reports through single whether the value is a percentage. For example,
            // an entry valued 5 becomes the name plus a green "+5%", or "+5" when single is false,
            // and each entry is followed by two spaces.
            string attr = Manager<PlayerManager>.Instance.GetAttrName(item.Key, out var single);
            if (single) {
                sb.Append($"{attr} <color=#5BA028>+{item.Value}%</color>  ");
            }
            else {
                sb.Append($"{attr} <color=#5BA028>+{item.Value}</color>  ");
            }
        }

        m_Txt_Attrs.text = sb.ToString();
        m_Txt_petName.text = enemy.ETNAME;
    }

    public void SetSelect(bool isSelect)
    {
        m_Obj_Select.SetActive(isSelect);
    }


    private void OnClickBtnCallback() {
        // m_Index is the rIndex from the last SetData; with no callback set, the click does
        // nothing.
        m_Action?.Invoke(m_Index);
    }
}
