/*
 * A popup with the result of one battle, taken from a snapshot. Open stores it, and OnShow writes
 * the round-count text and lights one to three star objects according to Lstar. Tapping the
 * background either hands off to the award panel or clears the manager's stored result, then
 * closes. OnDestroy drops the snapshot, so OnShow needs Open to be called again.
 */
using TMPro;
using UnityEngine.UI;
using Hotfix.Core;

public class HunderdDoJoStarPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hunderddojopanel/hunderddojostarpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public UnityEngine.GameObject m_Obj_Star1;
    public UnityEngine.GameObject m_Obj_Star2;
    public UnityEngine.GameObject m_Obj_Star3;
    public TextMeshProUGUI m_Txt_Msg;

    private Proto_SC_HundredLayerBattle m_Info;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) InitGeneralObjects(c);
    }

    /// <summary>
    /// Slots 0–4 map to the background button, the three star objects and the message text, in that
    /// order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Btn_Bg = objects[0] as Button;
        m_Obj_Star1 = objects[1] as UnityEngine.GameObject;
        m_Obj_Star2 = objects[2] as UnityEngine.GameObject;
        m_Obj_Star3 = objects[3] as UnityEngine.GameObject;
        m_Txt_Msg = objects[4] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_Star1 = null;
        m_Obj_Star2 = null;
        m_Obj_Star3 = null;
        m_Txt_Msg = null;
    }

    public HunderdDoJoStarPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.All, 0)
    {
    }

    public void Open(Proto_SC_HundredLayerBattle info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(OnClose);
        m_Txt_Msg.text = string.Format("本次挑战{0}回合通关", m_Info.Ltrun);
        // Each star lights at its own threshold: Lstar 2 lights the first two, 0 or less lights
        // none, and more than 3 lights all three.
        m_Obj_Star1.SetActive(m_Info.Lstar >= 1);
        m_Obj_Star2.SetActive(m_Info.Lstar >= 2);
        m_Obj_Star3.SetActive(m_Info.Lstar >= 3);
    }

    protected override void OnDestroy()
    {
        m_Info = null;
    }

    private void OnClose()
    {
        // A null or empty prize list clears m_HunderdDoJoResult instead of opening the award
        // panel.
        if (m_Info.PassPirze != null && m_Info.PassPirze.Count > 0)
        {
            Manager<BountyOfferedManager>.Instance.ShowDojoAwardPanel();
        }
        else
        {
            Manager<BountyOfferedManager>.Instance.m_HunderdDoJoResult = null;
        }
        // The popup closes after either branch.
        Close();
    }
}
