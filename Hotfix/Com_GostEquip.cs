using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pet's equipped item slot on the pet screen (Proto_PetInfo.Equip, an item config id): its
/// icon, or the empty mark when the pet wears nothing (0 or an id the item table lacks).
/// </summary>
public class Com_GostEquip : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_gostequip.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Icon;
    public GameObject m_Obj_Empty;

    // Whose pet and which one the slot shows.

    public void SetData(int equip, string uid, int petIndex)
    {
        cfg.Item.ItemConfig config = equip == 0 ? null : Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(equip);
        m_Obj_Empty.SetActive(config == null);
        m_Img_Icon.gameObject.SetActive(config != null);
        if (config != null)
        {
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)config.Imagenumber);
        }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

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
        m_Img_Icon = objs[0] as Image;
        m_Obj_Empty = objs[1] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Img_Icon = null;
        m_Obj_Empty = null;
    }
}
