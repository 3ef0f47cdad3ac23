/*
 * Shows a tip panel with one string passed to Open. A background click closes it, and a second
 * button opens PlayerBuffPanel and closes the tip. When AppManager.NeedsMainUIScale returns true,
 * the tip box is rescaled and moved to a fixed anchor.
 */
using Hotfix;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class HpMpPoolTipsPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/hpmppooltipspanel.prefab";
    
    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_Bg;
    public GameObject m_Obj_PetTip;
    public TextMeshProUGUI m_Txt_Text;
    public Button m_Btn_OpenBuff;
    private string m_string;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Obj_PetTip = objs[1] as GameObject;
        m_Txt_Text = objs[2] as TextMeshProUGUI;
        m_Btn_OpenBuff = objs[3] as Button;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_PetTip = null;
        m_Txt_Text = null;
        m_Btn_OpenBuff = null;
    }

    public HpMpPoolTipsPanel() : base(EUILayer.Tips,EUIRepelType.None)
    {
    }

    /// <summary>
    /// The text is stored first because OnShow copies m_string into the label.
    /// </summary>
    public void Open(string text)
    {
        m_string = text;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_OpenBuff.onClick.AddListener(OnClickOpenBuffCallback);
        
        m_Txt_Text.text = m_string;
        // When scaling applies, the tip takes AppManager.ScaleUI as its scale and gets a fixed
        // anchored position.
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_PetTip.transform.localScale = AppManager.ScaleUI;
            m_Obj_PetTip.transform.rectTransform().anchoredPosition = new Vector2(-100, -105);
        }
    }

    protected override void OnDestroy()
    {
        m_string = null;
    }

    /// <summary>
    /// Opens PlayerBuffPanel with the argument 5, then closes this tip.
    /// </summary>
    private void OnClickOpenBuffCallback()
    {
        UIManager.GetUIPanel<PlayerBuffPanel>().Open(5);
        Close();
    }
}
