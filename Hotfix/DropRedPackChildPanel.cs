/*
 * Builds a scrolling list of dropped red packs from RedPackManager data. It clones the template
 * DropRedPackItem under the content object as needed and reuses those clones across refreshes.
 * RefreshRedPack reloads the data, lays out the items, then starts a timer that rewrites each
 * item's time text and hides items whose text is empty. Clicking an item stores its data as the
 * manager's selection and requests that pack's state. ClearGeneralObjects stops the timer before
 * unbinding.
 */
using System.Collections.Generic;
using Moli;
using UnityEngine;
using UnityEngine.UI;

public class DropRedPackChildPanel : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/dropredpack/dropredpackchildpanel.prefab";
    public ReferenceCollector collector;
    public ScrollRect m_Rollv_PackLst;
    public GameObject m_Obj_Content;
    public DropRedPackItem m_DropRedPackItem;

    /// <summary>
    /// Snapshot from the last RefreshRedPack; data entry i is shown by pooled item i.
    /// </summary>
    private List<RedPackData> m_RedPackDataLst;
    /// <summary>
    /// Pool of cloned items. It only grows; entries beyond the current data count stay hidden.
    /// </summary>
    private List<DropRedPackItem> m_DropRedPackItemLst;
    private Timer m_RedPackTime;
    /// <summary>
    /// Runs at the end of InitGeneralObjects so the pool exists before any refresh.
    /// </summary>
    void OnInit()
    {
        m_DropRedPackItemLst = new List<DropRedPackItem>();
    }

    void OnClear()
    {
        m_RedPackDataLst = null;
        StopRedPackTime();
    }


    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Indices 0 to 2 must match the prefab's collector order; entry 2 is the template item that
    /// later clones copy.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var ReferenceMap = collector.ReferenceMap;

        m_Rollv_PackLst = ReferenceMap[0] as ScrollRect;
        m_Obj_Content = ReferenceMap[1] as GameObject;
        m_DropRedPackItem = new DropRedPackItem();
        m_DropRedPackItem.InitGeneralObjects(ReferenceMap[2] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Rollv_PackLst = null;
        m_Obj_Content = null;
        m_DropRedPackItem.ClearGeneralObjects();
        m_DropRedPackItem = null;
    }

    /// <summary>
    /// Items are laid out before the first time pass because RefreshRedPackTime indexes the pool by
    /// data index. Any earlier timer is stopped before a new one is created with 1f as its
    /// argument, so only one timer drives the refresh.
    /// </summary>
    public void RefreshRedPack()
    {
        m_RedPackDataLst = Manager<RedPackManager>.Instance.GetAllRedPackData();
        RefreshRedPackItem();
        RefreshRedPackTime();
        StopRedPackTime();
        m_RedPackTime = Timer.Create(RefreshRedPackTime, 1f);
        m_RedPackTime.Start();
    }

    /// <summary>
    /// Uses the manager's server time for every pack; an item whose description comes back empty is
    /// hidden.
    /// </summary>
    private void RefreshRedPackTime()
    {
        int curTime = Manager<RedPackManager>.Instance.CurServerTime;
        for (int i = 0; i < m_RedPackDataLst.Count; i++)
        {   
            var data = m_RedPackDataLst[i];
            var dropPack = m_DropRedPackItemLst[i];
            string desc = data.GetTimeDesc(curTime);
            dropPack.m_Txt_TimeDesc.text = desc;
            dropPack.collector.gameObject.SetActive(desc != "");
        }
    }

    /// <summary>
    /// Hides every pooled item, then shows one item per data entry and clones the template only
    /// when the pool is shorter than the data; with 3 pooled items and 5 packs, two clones are
    /// added.
    /// </summary>
    private void RefreshRedPackItem()
    {
        foreach (var dropPack in m_DropRedPackItemLst)
        {
            dropPack.collector.gameObject.SetActive(false);
        }

        int index = 0;
        foreach (var data in m_RedPackDataLst)
        {
           // Copies the loop counter so each click closure captures its own index instead of the
           // shared variable.
           var dropPackIdx = index;
           DropRedPackItem dropPack;
           if (m_DropRedPackItemLst.Count > index)
           {
               dropPack = m_DropRedPackItemLst[index];
           }
           else
           {
               dropPack = new DropRedPackItem();
               var dropPckItem = Util.Clone(m_DropRedPackItem.collector.gameObject, m_Obj_Content.transform);
               dropPack.InitGeneralObjects(dropPckItem);
               m_DropRedPackItemLst.Add(dropPack);
           }
           dropPack.collector.gameObject.SetActive(true);
           // Sky values 1 to 3 select which of the three icons is visible; any other value shows
           // none.
           dropPack.m_Obj_RedPack1.SetActive(data.Proto_SkyRedPackStatus.Sky == 1);
           dropPack.m_Obj_RedPack2.SetActive(data.Proto_SkyRedPackStatus.Sky == 2);
           dropPack.m_Obj_RedPack3.SetActive(data.Proto_SkyRedPackStatus.Sky == 3);
           // Clears old handlers first so a reused item does not open several packs on one click.
           dropPack.m_Btn_RedPack.onClick.RemoveAllListeners();
           dropPack.m_Btn_RedPack.onClick.AddListener(() =>
           {
               OnOpenRedPackPanel(dropPackIdx);
           });
           index++;
        }
    }

    /// <summary>
    /// Returns at once when no timer exists; otherwise it stops, destroys and forgets the timer so
    /// a later refresh can create a new one.
    /// </summary>
    private void StopRedPackTime()
    {
        if (m_RedPackTime == null)
            return;
        m_RedPackTime.Stop();
        m_RedPackTime.Destroy();
        m_RedPackTime = null;
    }

    private void OnOpenRedPackPanel(int idx)
    {
        var redPackData = m_RedPackDataLst[idx];
        Manager<RedPackManager>.Instance.SelectRedPack = redPackData;
        Manager<RedPackManager>.Instance.RequestRedPackState(redPackData.RedId);
    }
}
