/*
 * A top-layer tip panel that binds a background button and one text field from its collector by
 * position, then closes itself when the background button is clicked.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ElementRestrainTipPanel : UIPanel, IUIGeneral
{
    #region 界面组件
    public ReferenceCollector collector;

    public CustomButton m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Text1;

    #endregion
    public const string RESPATH = "assets/res/prefabs/ui/panels/racepanel/elementrestraintippanel.prefab";
    public string GetResPath() => RESPATH;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var ab = collectorObj.GetComponent<ReferenceCollector>();
        if (ab is not null) InitGeneralObjects(ab);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        // Indexes 0 and 1 must match the order of the collector's reference list.
        m_Btn_Bg = data[0] as CustomButton;
        m_Txt_Text1 = data[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Bg = null;
        m_Txt_Text1 = null;
    }


    #region 模板方法

    /// <summary>
    /// The layer and repel flags go to the UIPanel base, which decides how this panel stacks with
    /// others.
    /// </summary>
    public ElementRestrainTipPanel() : base(EUILayer.Top, repelType: EUIRepelType.Behind | EUIRepelType.Wait)
    {
    }

	protected override void OnShow()
    {
        // Clicking the background closes the panel.
        m_Btn_Bg.onClick.AddListener(this.Close);
    }
	protected override void OnDestroy()
    {
        
    }


    #endregion
}
