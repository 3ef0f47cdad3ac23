/*
 * Fills one row of a bonus table: the attribute name resolved from a key through PlayerManager,
 * followed by a player bonus and a pet bonus, each with a plus sign in front. The init and clear
 * hooks are empty, so the object only holds the three text widgets read by position from the
 * ReferenceCollector.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hotfix_UI;
using cfg;

public class Com_HonourAttrTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_honourattrtemplate.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_PetValue;
    public TMPro.TextMeshProUGUI m_Txt_RoleValue;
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
        m_Txt_Name = objs[0] as TMPro.TextMeshProUGUI;
        m_Txt_PetValue = objs[1] as TMPro.TextMeshProUGUI;
        m_Txt_RoleValue = objs[2] as TMPro.TextMeshProUGUI;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Name = null;
        m_Txt_PetValue = null;
        m_Txt_RoleValue = null;
    }

    /// <summary>
    /// The parameters come in the order key, role, pet, while the pet text is written first;
    /// swapping the arguments swaps the columns. For example, roleValue 12 is shown as +12.
    /// </summary>
    public void SetData(string type, int roleValue, int petValue)
    {
        m_Txt_Name.text = Manager<PlayerManager>.Instance.GetAttrName(type);
        m_Txt_PetValue.text =string.Format("+{0}",petValue);
        m_Txt_RoleValue.text = string.Format("+{0}", roleValue);
    }

}
