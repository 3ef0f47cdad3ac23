/*
 * Lists gathering points together with the put-in-bag toggle. OnShow binds the toggle to
 * CollectionManager.IsPutInBag. It then walks ItemConfigs by ascending level, looks each id up in
 * the collection table and fills a clone of the row template with that point's fields. OnDestroy
 * removes the listeners this panel added.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg.Collection;

/// <summary>
/// The gathering screen that CollectionManager opens on the server's "获取数据" answer: the
/// gathering points of the collection table by level (CollectionManager.ItemConfigs), each with its
/// name, level, place and description, and the choice whether gathered things go into the bag
/// (CollectionManager.IsPutInBag).
/// </summary>
public class CollectionPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/collectionpanel/collectionpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public Toggle m_Tog_PutInBag;
    public RectTransform m_Tran_List;
    public ExportUI m_Com_CollectionItem;

    readonly List<GameObject> m_Rows = new List<GameObject>();

    public CollectionPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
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
        m_Tog_PutInBag = objs[1] as Toggle;
        m_Tran_List = objs[2] as RectTransform;
        m_Com_CollectionItem = objs[3] as ExportUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Tog_PutInBag = null;
        m_Tran_List = null;
        m_Com_CollectionItem = null;
    }

    public void Open(string uid, Proto_SC_AREA info)
    {
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        // The value is set before the listener is added, so showing the panel does not write the
        // initial value back.
        m_Tog_PutInBag.isOn = Manager<CollectionManager>.Instance.IsPutInBag;
        m_Tog_PutInBag.onValueChanged.AddListener(isOn => Manager<CollectionManager>.Instance.IsPutInBag = isOn);
        // The template is hidden, so its clones also start hidden, and each row is activated after
        // cloning.
        m_Com_CollectionItem.gameObject.SetActive(false);
        var table = Manager<cfg.ConfigManager>.Instance.GetTbCollectionConfig().DataMap;
        var levels = new List<int>(Manager<CollectionManager>.Instance.ItemConfigs.Keys);
        // The keys are sorted so that level 1 rows come before level 10, whatever the dictionary's
        // order.
        levels.Sort();
        foreach (int level in levels)
        {
            foreach (int id in Manager<CollectionManager>.Instance.ItemConfigs[level])
            {
                CollectionConfig config = table[id];
                GameObject row = GameObject.Instantiate(m_Com_CollectionItem.gameObject, m_Tran_List);
                row.SetActive(true);
                // The row's references are 0 for name, 1 for level, 2 for place and 3 for
                // description; a level of 20 reads "20级".
                var refs = row.GetComponent<ExportUI>().ReferenceMap;
                (refs[0] as TextMeshProUGUI).text = config.Name;
                (refs[1] as TextMeshProUGUI).text = config.Level + "级";
                (refs[2] as TextMeshProUGUI).text = config.Coordinate;
                (refs[3] as TextMeshProUGUI).text = config.Describe;
                m_Rows.Add(row);
            }
        }
    }

    protected override void OnDestroy()
    {
        m_Btn_Close.onClick.RemoveAllListeners();
        m_Tog_PutInBag.onValueChanged.RemoveAllListeners();
        m_Rows.Clear();
    }
}
