using UnityEngine;

/// <summary>
/// The pet book screen: Com_PetBook for the selected player (PlayerDataHolder.SelectPlayerUid),
/// opened on a given pet when one is asked for (a pet's info, a go-to source). The book is its only
/// page, so OpenPage opens it as it is.
/// </summary>
public class PetBookPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petbookpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public Com_PetBook m_Com_PetBook;

    int m_FindPet = -1;

    public PetBookPanel() : base(EUILayer.Normal, EUIRepelType.HideOther, EUIRepelType.None)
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
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Com_PetBook = new Com_PetBook();
        m_Com_PetBook.InitGeneralObjects(objs[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        m_Com_PetBook.ClearGeneralObjects();
        collector = null;
        m_Btn_Close = null;
        m_Com_PetBook = null;
    }

    /// <summary>Opens the book on the pet of that template id (-1: where it was).</summary>
    public void Open(int petId)
    {
        m_FindPet = petId;
        Open();
    }

    public void OpenPage(int page)
    {
        Open(-1);
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Com_PetBook.OnChangeUid(PlayerDataHolder.SelectPlayerUid, m_FindPet);
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
        m_FindPet = -1;
    }
}
