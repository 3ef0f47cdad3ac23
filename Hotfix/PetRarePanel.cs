/*
 * Shows a small tip with two percentage lines at a given position and closes when its main object
 * is clicked. Open stores the two rates and the position. OnShow then clamps the position into a
 * fixed box, places the background there and formats the rates.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PetRarePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petrarepanel.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Rare;
    public RectTransform m_Tran_RareBg;
    public TextMeshProUGUI m_Txt_RareAttack;
    public TextMeshProUGUI m_Txt_RareDefense;



    int m_damageRate = 0;//伤害加成
    int m_defenceRate = 0;//伤害减免
    Vector3 m_Pos;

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
        var data = collector.ReferenceMap;
        m_Obj_Rare = data[0] as GameObject;
        m_Tran_RareBg = data[1] as RectTransform;
        m_Txt_RareAttack = data[2] as TextMeshProUGUI; 
        m_Txt_RareDefense = data[3] as TextMeshProUGUI; 
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Obj_Rare = null;
        m_Tran_RareBg = null;
        m_Txt_RareAttack = null;
        m_Txt_RareDefense = null;

    }
    public PetRarePanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(int damageRate,int defenceRate,Vector3 Pos)
    {
        m_damageRate = damageRate;
        m_defenceRate = defenceRate;
        m_Pos = Pos;
        Open();
    }

    protected override void OnShow()
    {
        // m_Obj_Rare must carry a Button; otherwise GetComponent returns null and AddListener
        // throws.
        m_Obj_Rare.GetComponent<Button>().onClick.AddListener(Close);
        // Clamps x into [-3004.75, -2994.76] and y into [-3, 3], and leaves z unchanged. For
        // example, (-2990, 5, 0) becomes (-2994.76, 3, 0).
        if(m_Pos.x>-2994.76f)
        {
            m_Pos.x = -2994.76f;
        }
        if(m_Pos.x<-3004.75f)
        {
            m_Pos.x = -3004.75f;
        }
        if(m_Pos.y>3f)
        {
            m_Pos.y = 3;
        }
        if(m_Pos.y<-3)
        {
            m_Pos.y = -3;
        }
        // Assigns a world position, so the clamp bounds are in world units.
        m_Tran_RareBg.position = m_Pos;
        // Integer division drops the remainder: a rate of 1550 shows 15 and a rate of 99 shows 0.
        m_Txt_RareAttack.text = string.Format("伤害加成增加   {0}%",m_damageRate/100) ;
        m_Txt_RareDefense.text = string.Format("受到伤害减少   {0}%",m_defenceRate/100) ;
    }

    protected override void OnDestroy()
    {
    }
}
