/*
 * Shows one attribute line followed by a row of up to ten star icons. InitGeneralObjects binds the
 * text from slot 0, builds a Com_PetStar over each ExportUI in slots 1 to 10, and only then calls
 * OnInit, which packs the ten stars into the array that SetData walks. SetData therefore works
 * only after InitGeneralObjects has run. ClearGeneralObjects clears every child star before
 * dropping the fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework;

public class Com_PetUgradeStarItem : IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/com_petugradestaritem.prefab";

    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Attr;  //属性
    public Com_PetStar m_Com_PetStar1; //星星
    public Com_PetStar m_Com_PetStar2; //星星
    public Com_PetStar m_Com_PetStar3; //星星
    public Com_PetStar m_Com_PetStar4; //星星
    public Com_PetStar m_Com_PetStar5; //星星
    public Com_PetStar m_Com_PetStar6; //星星
    public Com_PetStar m_Com_PetStar7; //星星
    public Com_PetStar m_Com_PetStar8; //星星
    public Com_PetStar m_Com_PetStar9; //星星
    public Com_PetStar m_Com_PetStar10; //星星

    /// <summary>
    /// Holds the ten stars in slot order, so index i is star i+1; SetData lights stars from index 0
    /// upward.
    /// </summary>
    Com_PetStar[] m_StartItem;

    void OnInit()
    {
        // The array captures the star references as they are now, which is why InitGeneralObjects
        // calls this only after all ten stars are assigned.
        m_StartItem = new Com_PetStar[]
        {
            m_Com_PetStar1, m_Com_PetStar2, m_Com_PetStar3,
            m_Com_PetStar4, m_Com_PetStar5, m_Com_PetStar6,
            m_Com_PetStar7, m_Com_PetStar8, m_Com_PetStar9,
            m_Com_PetStar10
        };
    }

    void OnClear()
    {

    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collectorObjCpt = collectorObj.GetComponent<ReferenceCollector>();
        if (collectorObjCpt != null)
        {
            this.InitGeneralObjects(collectorObjCpt);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        // Slot 0 is the attribute text; slots 1 to 10 are star sub-prefabs, each wrapped in its
        // own new Com_PetStar.
        m_Txt_Attr = referenceMap[0] as TMPro.TextMeshProUGUI;  //属性
        m_Com_PetStar1 = new Com_PetStar();
        m_Com_PetStar1.InitGeneralObjects(referenceMap[1] as ExportUI); //星星
        m_Com_PetStar2 = new Com_PetStar();
        m_Com_PetStar2.InitGeneralObjects(referenceMap[2] as ExportUI); //星星
        m_Com_PetStar3 = new Com_PetStar();
        m_Com_PetStar3.InitGeneralObjects(referenceMap[3] as ExportUI); //星星
        m_Com_PetStar4 = new Com_PetStar();
        m_Com_PetStar4.InitGeneralObjects(referenceMap[4] as ExportUI); //星星
        m_Com_PetStar5 = new Com_PetStar();
        m_Com_PetStar5.InitGeneralObjects(referenceMap[5] as ExportUI); //星星
        m_Com_PetStar6 = new Com_PetStar();
        m_Com_PetStar6.InitGeneralObjects(referenceMap[6] as ExportUI); //星星
        m_Com_PetStar7 = new Com_PetStar();
        m_Com_PetStar7.InitGeneralObjects(referenceMap[7] as ExportUI); //星星
        m_Com_PetStar8 = new Com_PetStar();
        m_Com_PetStar8.InitGeneralObjects(referenceMap[8] as ExportUI); //星星
        m_Com_PetStar9 = new Com_PetStar();
        m_Com_PetStar9.InitGeneralObjects(referenceMap[9] as ExportUI); //星星
        m_Com_PetStar10 = new Com_PetStar();
        m_Com_PetStar10.InitGeneralObjects(referenceMap[10] as ExportUI); //星星
        // Runs last so the star array is built from the freshly created stars.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Attr = null;  //属性
        // Each star field is dereferenced here, so InitGeneralObjects must have run before
        // clearing.
        m_Com_PetStar1.ClearGeneralObjects();
        m_Com_PetStar1 = null; //星星
        m_Com_PetStar2.ClearGeneralObjects();
        m_Com_PetStar2 = null; //星星
        m_Com_PetStar3.ClearGeneralObjects();
        m_Com_PetStar3 = null; //星星
        m_Com_PetStar4.ClearGeneralObjects();
        m_Com_PetStar4 = null; //星星
        m_Com_PetStar5.ClearGeneralObjects();
        m_Com_PetStar5 = null; //星星
        m_Com_PetStar6.ClearGeneralObjects();
        m_Com_PetStar6 = null; //星星
        m_Com_PetStar7.ClearGeneralObjects();
        m_Com_PetStar7 = null; //星星
        m_Com_PetStar8.ClearGeneralObjects();
        m_Com_PetStar8 = null; //星星
        m_Com_PetStar9.ClearGeneralObjects();
        m_Com_PetStar9 = null; //星星
        m_Com_PetStar10.ClearGeneralObjects();
        m_Com_PetStar10 = null; //星星
    }

    public void SetData(string name, int num, int starAttrCnt)
    {
        // A positive num appends " +num" in green after the name; zero or a negative value shows
        // the bare name.
        m_Txt_Attr.text = num > 0 ? $"{name} +<color=#5BA028>{num}</color>" : name;
        // Integer division gives whole stars only: num 25 with starAttrCnt 10 gives 2, so stars 1
        // and 2 are full and the rest empty; a starAttrCnt of 0 throws DivideByZeroException.
        int starCnt = num / starAttrCnt;
        for (int i = 0; i < m_StartItem.Length; i++)
        {
            // Half icons are always hidden; a star is either full or empty. A starCnt above 10
            // lights all ten, and zero or less lights none.
            m_StartItem[i].m_Obj_Half.SetActive(false);
            m_StartItem[i].m_Obj_Full.SetActive(i < starCnt);
        }
    }

}
