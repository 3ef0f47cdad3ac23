/*
 * Shows one row per weekly sign-in reward inside a parent UI and clones a template row as needed.
 * Open stores the activity data and uid before base.Open. OnShow creates the row pool and calls
 * RefreshUI, and RefreshUI can be called again with new data to redraw the same pool.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;

public class SingInChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/singinchildpanel.prefab";

    public ReferenceCollector collector;

    public RectTransform m_Tran_SingInRoot;

    public Com_SingInTemplate m_Com_SingInTemplate;

    private Proto_SC_Activity m_info;

    private string m_Uid;

    private List<Com_SingInTemplate> m_TemplateList;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            this.InitGeneralObjects(component);
        }
    }

    /// <summary>
    /// Slot 0 is the row container and slot 1 the template row, whose GameObject is cloned for each
    /// row.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        object[] referenceMap = collector.ReferenceMap;
        this.m_Tran_SingInRoot = (referenceMap[0] as RectTransform);
        this.m_Com_SingInTemplate = new Com_SingInTemplate();
        this.m_Com_SingInTemplate.InitGeneralObjects(referenceMap[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Tran_SingInRoot = null;
        this.m_Com_SingInTemplate.ClearGeneralObjects();
        this.m_Com_SingInTemplate = null;
    }

    public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
    {
        this.m_info = info;
        this.m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // The list is created here, before RefreshUI iterates it; if RefreshUI runs before OnShow,
        // it finds no list.
        this.m_TemplateList = new List<Com_SingInTemplate>();
        this.RefreshUI(this.m_info, this.m_Uid);
    }

    protected override void OnDestroy()
    {
        using (List<Com_SingInTemplate>.Enumerator enumerator = this.m_TemplateList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Com_SingInTemplate current = enumerator.Current;
                current.ClearGeneralObjects();
            }
        }
        this.m_TemplateList.Clear();
        this.m_TemplateList = null;
    }

    public void RefreshUI(Proto_SC_Activity info, string uid)
    {
        this.m_info = info;
        this.m_Uid = uid;
        RepeatedField<Proto_AwardData> wekItem = this.m_info.WekItem;
        // All pooled rows are hidden first, so rows beyond the new reward count stay hidden
        // instead of being destroyed.
        using (List<Com_SingInTemplate>.Enumerator enumerator = this.m_TemplateList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Com_SingInTemplate current = enumerator.Current;
                current.collector.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < wekItem.Count; i++)
        {
            Com_SingInTemplate com_SingInTemplate;
            // Reuses row i when the pool has it, otherwise clones the template under the root and
            // adds it. With 3 pooled rows and 5 rewards, rows 3 and 4 are cloned.
            if (this.m_TemplateList.Count > i)
            {
                com_SingInTemplate = this.m_TemplateList[i];
            }
            else
            {
                com_SingInTemplate = new Com_SingInTemplate();
                GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_Com_SingInTemplate.collector.gameObject, this.m_Tran_SingInRoot);
                com_SingInTemplate.InitGeneralObjects(gameObject);
                this.m_TemplateList.Add(com_SingInTemplate);
            }
            com_SingInTemplate.collector.gameObject.SetActive(true);
            // Month is read with the same index as WekItem, so it must hold at least as many
            // entries.
            com_SingInTemplate.SetData(wekItem[i], this.m_info.Month[i], i, this.m_info.ActivityId, this.m_Uid, this.m_info.Status);
        }
    }
}
