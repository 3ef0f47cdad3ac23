/*
 * Fills a pet's skill panel. SetData copies the pet's skill list, lets SetPetSkillsData put cached
 * unit magic of the pet's tribe into unused entries, then passes each entry to the slot item with
 * the same index. InitGeneralObjects must run before SetData: it builds the ten slot items from
 * the reference map, and OnInit then gathers them into the array that SetData indexes. The uid
 * stored by SetData is the key SetPetSkillsData uses for the manager's magic cache, so it is set
 * before the merge. ClearGeneralObjects releases the slot items and the references.
 */
using System.Collections.Generic;
using cfg.Pet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skill list panel with ten fixed slots; the "技能栏" text counts used skills against the pet's slot
/// total.
/// </summary>
public class Com_PetSkill : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petskill.prefab";

    public ReferenceCollector collector;

    public Com_PetSkillItem m_Com_PetSkillItem1;
    public Com_PetSkillItem m_Com_PetSkillItem2;
    public Com_PetSkillItem m_Com_PetSkillItem3;
    public Com_PetSkillItem m_Com_PetSkillItem4;
    public Com_PetSkillItem m_Com_PetSkillItem5;
    public Com_PetSkillItem m_Com_PetSkillItem6;
    public Com_PetSkillItem m_Com_PetSkillItem7;
    public Com_PetSkillItem m_Com_PetSkillItem8;
    public Com_PetSkillItem m_Com_PetSkillItem9;
    public Com_PetSkillItem m_Com_PetSkillItem10;

    public Image m_Img_Drag;
    public TextMeshProUGUI m_Txt_Num;

    /// <summary>
    /// Slots in reference-map order; OnInit builds the array and OnClear nulls it, so SetData needs
    /// InitGeneralObjects to have run.
    /// </summary>
    private Com_PetSkillItem[] m_Com_Skills;
    /// <summary>
    /// Written at the start of SetData and read by SetPetSkillsData as its cache key; OnClear does
    /// not reset it.
    /// </summary>
    private string m_Uid;

    private void OnInit()
    {
        // Fixed at ten; SetData indexes this by skill count, so more than ten entries would go out
        // of range.
        m_Com_Skills = new Com_PetSkillItem[10];

        m_Com_Skills[0] = m_Com_PetSkillItem1;
        m_Com_Skills[1] = m_Com_PetSkillItem2;
        m_Com_Skills[2] = m_Com_PetSkillItem3;
        m_Com_Skills[3] = m_Com_PetSkillItem4;
        m_Com_Skills[4] = m_Com_PetSkillItem5;
        m_Com_Skills[5] = m_Com_PetSkillItem6;
        m_Com_Skills[6] = m_Com_PetSkillItem7;
        m_Com_Skills[7] = m_Com_PetSkillItem8;
        m_Com_Skills[8] = m_Com_PetSkillItem9;
        m_Com_Skills[9] = m_Com_PetSkillItem10;
    }

    private void OnClear()
    {
        m_Com_Skills = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var exportUI = collectorObj.GetComponent<ReferenceCollector>();
        if (exportUI != null)
        {
            InitGeneralObjects(exportUI);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        // Reference map layout: indices 0 to 9 are the skill item exports, 10 is the drag image
        // and 11 the count text, so the prefab's collector must keep this order.
        this.collector = collector; var referenceMap = collector.ReferenceMap;

        m_Com_PetSkillItem1 = new Com_PetSkillItem();
        m_Com_PetSkillItem1.InitGeneralObjects(referenceMap[0] as ExportUI);
        m_Com_PetSkillItem2 = new Com_PetSkillItem();
        m_Com_PetSkillItem2.InitGeneralObjects(referenceMap[1] as ExportUI);
        m_Com_PetSkillItem3 = new Com_PetSkillItem();
        m_Com_PetSkillItem3.InitGeneralObjects(referenceMap[2] as ExportUI);
        m_Com_PetSkillItem4 = new Com_PetSkillItem();
        m_Com_PetSkillItem4.InitGeneralObjects(referenceMap[3] as ExportUI);
        m_Com_PetSkillItem5 = new Com_PetSkillItem();
        m_Com_PetSkillItem5.InitGeneralObjects(referenceMap[4] as ExportUI);
        m_Com_PetSkillItem6 = new Com_PetSkillItem();
        m_Com_PetSkillItem6.InitGeneralObjects(referenceMap[5] as ExportUI);
        m_Com_PetSkillItem7 = new Com_PetSkillItem();
        m_Com_PetSkillItem7.InitGeneralObjects(referenceMap[6] as ExportUI);
        m_Com_PetSkillItem8 = new Com_PetSkillItem();
        m_Com_PetSkillItem8.InitGeneralObjects(referenceMap[7] as ExportUI);
        m_Com_PetSkillItem9 = new Com_PetSkillItem();
        m_Com_PetSkillItem9.InitGeneralObjects(referenceMap[8] as ExportUI);
        m_Com_PetSkillItem10 = new Com_PetSkillItem();
        m_Com_PetSkillItem10.InitGeneralObjects(referenceMap[9] as ExportUI);
        m_Img_Drag = referenceMap[10] as Image;
        m_Txt_Num = referenceMap[11] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // The slot array is dropped before the items themselves are cleared below.
        OnClear();
        this.collector = null;

        m_Com_PetSkillItem1.ClearGeneralObjects();
        m_Com_PetSkillItem1 = null;
        m_Com_PetSkillItem2.ClearGeneralObjects();
        m_Com_PetSkillItem2 = null;
        m_Com_PetSkillItem3.ClearGeneralObjects();
        m_Com_PetSkillItem3 = null;
        m_Com_PetSkillItem4.ClearGeneralObjects();
        m_Com_PetSkillItem4 = null;
        m_Com_PetSkillItem5.ClearGeneralObjects();
        m_Com_PetSkillItem5 = null;
        m_Com_PetSkillItem6.ClearGeneralObjects();
        m_Com_PetSkillItem6 = null;
        m_Com_PetSkillItem7.ClearGeneralObjects();
        m_Com_PetSkillItem7 = null;
        m_Com_PetSkillItem8.ClearGeneralObjects();
        m_Com_PetSkillItem8 = null;
        m_Com_PetSkillItem9.ClearGeneralObjects();
        m_Com_PetSkillItem9 = null;
        m_Com_PetSkillItem10.ClearGeneralObjects();
        m_Com_PetSkillItem10 = null;

        m_Img_Drag = null;
        m_Txt_Num = null;
    }

    public void SetData(PetData pet, string uid)
    {
        // Stored before SetPetSkillsData runs, because that method looks the cache up by this uid.
        m_Uid = uid;
        var data = pet.data;
        // A copy is passed so that filling empty slots with unit magic does not change the pet's
        // own skill list.
        var petSkills = SetPetSkillsData(new List<Proto_TechData>(data.PetSkills), data.Tribe);//在这里修改技能栏信息

        // The merged list is as long as the pet's own skill list, since magic only replaces
        // entries, so slot items past that count are not touched and keep their earlier state.
        for (int i = 0; i < petSkills.Count; i++)
        {
            var item = m_Com_Skills[i];
            // 因为加了一个占位的空技能，需要这里判断一下是否需要设置是否可拖动
            var isDrag = data.PetSkills.Count > i;
            item.SetData(petSkills[i], null, data.Index, m_Img_Drag, isDrag);
        }

        var amount = 0;
        // The count uses only the pet's own skills, so unit-granted magic never adds to the used
        // number.
        for (int i = 0; i < data.PetSkills.Count; i++)
        {
            if (data.PetSkills[i].Use)
            {
                amount++;
            }
        }
        // Example: three used skills and a Slot of 5 show "3/5" inside the colour tag.
        m_Txt_Num.text = string.Format("技能栏：<color=#F6DC64>{0}/{1}</color>", amount, data.Slot);
    }

    /// <summary>
    /// 根据预览角色技能数据的显示；军团（兵团）角色使用
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private List<Proto_TechData> SetPetSkillsData(List<Proto_TechData> data, int tribe)
    {
        List<Proto_TechData> list = new List<Proto_TechData>();
        for (int i = 0; i < data.Count; i++)
        {
            list.Add(data[i]);
        }

        // With no cache entry for this uid, the plain copy is returned unchanged.
        if (Manager<PetManager>.Instance.SolderMagicDataDic.ContainsKey(m_Uid))
        {
            foreach (var magic in Manager<PetManager>.Instance.SolderMagicDataDic[m_Uid].Values)
            {
                // Magic of any other tribe is skipped.
                if (magic.tribe == tribe)
                {
                    var petMagic = new Proto_TechData();
                    petMagic.SkillId = magic.skillId;
                    petMagic.Name = magic.name;
                    petMagic.Memo = magic.memo;
                    petMagic.Level = magic.level;
                    // Marked used so the next magic picks a later empty slot and the item shows
                    // it.
                    petMagic.Use = true;

                    // Searches for the first entry whose Use is false; index stays -1 when every
                    // entry is in use.
                    int index = -1;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].Use)
                        {
                            continue;
                        }
                        else
                        {
                            index = i;
                            break;
                        }
                    }

                    // When no unused entry is left, the magic is dropped. Example: own skills
                    // [used, unused, unused] and three matching magics: the first goes to index 1,
                    // the second to index 2, and the third is not placed.
                    if (index > -1)
                    {
                        list[index] = petMagic;
                    }
                }
            }
        }

        // The returned list always has the same length as the input list.
        return list;
    }
}
