/*
 * A pray screen whose only control is a close button: InitGeneralObjects takes that button from
 * the ReferenceCollector, OnShow ties it to Close and OnDestroy removes its listeners, so the
 * objects must be bound before the panel shows.
 */
using UnityEngine;

/// <summary>
/// The pray screen that PetManager opens with the server's pray answer (LSSPROTO_PRAY_FUNC); while it
/// is open, later answers reach it through PET_TYPE_EVENT.PET_PRAY instead.
/// </summary>
public class PrayPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/roleinfopanel/praypanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;


    public PrayPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slot 0 of ReferenceMap must hold the close button; the as cast leaves null if it holds
        // anything else.
        m_Btn_Close = collector.ReferenceMap[0] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
    }

    public void Open(Proto_SC_Pray data)
    {
        Open();
    }

    protected override void OnShow()
    {
        // OnDestroy's RemoveAllListeners undoes this binding.
        m_Btn_Close.onClick.AddListener(Close);
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
    }
}
