/*
 * Shows one message from the WindowsTipsConfig table on the Tips layer. Open records the row id
 * and opens the panel; OnShow wires the full-screen background button to Close and fills the text
 * from that row each time the panel is shown.
 */
using cfg.Message;
using TMPro;
using UnityEngine;

/// <summary>
/// The explanation a "?" button opens: the text of the tips table row it names, over the screen
/// until a click anywhere closes it.
/// </summary>
public class TipsPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/tipspanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Content;

    private int m_TipsId;

    public TipsPanel() : base(EUILayer.Tips, EUIRepelType.None)
    {
    }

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
        m_Btn_Bg = objs[0] as CustomButton;
        m_Txt_Content = objs[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Content = null;
    }

    public void Open(int tipsId)
    {
        m_TipsId = tipsId;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        // The ?. makes a missing table give null; the null check below then shows empty text, as
        // it does for any null row result.
        WindowsTipsConfig tips = Manager<cfg.ConfigManager>.Instance.GetTbWindowsTipsConfig()?.GetOrDefault(m_TipsId);
        m_Txt_Content.text = tips != null ? tips.Msg : string.Empty;
    }

    protected override void OnDestroy()
    {
    }
}
