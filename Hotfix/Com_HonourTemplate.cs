/*
 * Fills one honour bonus row: a name built from an owner prefix and the attribute name from
 * PlayerManager, a value with a plus sign in front, and a highlight image plus a value colour that
 * show whether the bonus has been upgraded.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hotfix_UI;
using cfg;

public class Com_HonourTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_honourtemplate.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Bg;
    public UnityEngine.UI.Image m_Img_Hight;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_Value;
    private void OnInit()
    {
    }
    private void OnClear()
    {
    }
    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Img_Bg = objs[0] as UnityEngine.UI.Image;
        m_Img_Hight = objs[1] as UnityEngine.UI.Image;
        m_Txt_Name = objs[2] as TMPro.TextMeshProUGUI;
        m_Txt_Value = objs[3] as TMPro.TextMeshProUGUI;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Bg = null;
        m_Img_Hight = null;
        m_Txt_Name = null;
        m_Txt_Value = null;
    }
    /// <summary>
    /// Type 1 picks the player prefix and type 2 the pet prefix; any other value adds no prefix, so
    /// the row shows the bare attribute name.
    /// </summary>
    public void SetData(int type, string attr, int value, bool isUpGrade)
    {
        string str = ""; 
        if (type == 1)
        {
            str = "玩家";
        }

        if (type == 2)
        {
            str = "宠物";
        }
        m_Txt_Name.text =str+Manager<PlayerManager>.Instance.GetAttrName(attr);
        m_Txt_Value.text = string.Format("+{0}", value);
        // The highlight and the colour are set on every call, so a reused row switches back to the
        // plain look when isUpGrade is false.
        m_Img_Hight.gameObject.SetActive(isUpGrade);
        //没有升级的显示灰色，升级的显示绿色
        m_Txt_Value.color = isUpGrade ? new Color32(51, 255, 42, 255) : new Color32(222, 238, 221, 255);
    }
}
