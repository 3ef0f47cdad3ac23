/*
 * Narrows the base learn/forget skill list to one pet of the player. ShowChoices runs from the
 * base OnShow before the first Refresh. It fills the dropdown with the pets in use and picks the
 * first of them. Changing the dropdown picks another pet and runs Refresh again. Target hands the
 * chosen pet slot to SendSkillMessage, and the forget rows come from that pet's own skills.
 * HasTarget stops Confirm while no pet is chosen.
 */
using System.Collections.Generic;
using TMPro;

/// <summary>
/// The skills a pet may learn (type "宠物学习技能": the reply's skills with their price) or forget (type "宠物技能遗忘": its own skills); the pet is picked in the dropdown and Confirm sends the chosen skill for it.
/// </summary>
public class PetLearnSkillPanel : PlayerLearnSkillPanel
{
    public new const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/petlearnskillpanel.prefab";
    public TMP_Dropdown m_Drop_Pet;

    public override string GetResPath()
    {
        return RESPATH;
    }

    public override void InitGeneralObjects(ReferenceCollector collector)
    {
        base.InitGeneralObjects(collector);
        // The pet dropdown sits at reference slot 6, right after the six slots (0-5) the base
        // panel reads.
        m_Drop_Pet = collector.ReferenceMap[6] as TMP_Dropdown;
    }

    public override void ClearGeneralObjects()
    {
        base.ClearGeneralObjects();
        m_Drop_Pet = null;
    }

    private int m_PetIndex;
    /// <summary>
    /// Dropdown option k maps to pet slot m_PetIndexes[k], because slots not in use are skipped.
    /// For example, pets in use at slots 0 and 3 give option 0 → slot 0 and option 1 → slot 3.
    /// </summary>
    private readonly List<int> m_PetIndexes = new List<int>();

    protected override SKILL_EVENT_TYPE EventType => SKILL_EVENT_TYPE.PET;

    protected override string LearnType => "宠物学习技能";

    protected override int Target => m_PetIndex;

    /// <summary>The pets in use, the first one chosen.</summary>
    protected override void ShowChoices()
    {
        m_PetIndexes.Clear();
        m_Drop_Pet.options.Clear();
        var pets = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        for (int i = 0; pets != null && i < pets.Count; i++)
        {
            if (pets[i] == null || pets[i].useFlag != 1) continue;
            m_PetIndexes.Add(i);
            m_Drop_Pet.options.Add(new TMP_Dropdown.OptionData(pets[i].data.Name));
        }
        // The result is -1 when no pet is in use. HasTarget then blocks Confirm, and AddForgetRows
        // adds no rows.
        m_PetIndex = m_PetIndexes.Count > 0 ? m_PetIndexes[0] : -1;
        m_Drop_Pet.onValueChanged.AddListener(i => { m_PetIndex = m_PetIndexes[i]; Refresh(); });
    }

    protected override int AddForgetRows()
    {
        int count = 0;
        var pets = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        if (m_PetIndex >= 0)
        {
            foreach (var tech in pets[m_PetIndex].data.PetSkills)
            {
                if (!tech.Use) continue;
                // m_Forget keeps the skill's own Index, so the base Confirm sends that Index
                // rather than the row number.
                m_Forget.Add(tech.Index);
                var row = GetRow(count++);
                row.m_Txt_Name.text = tech.Name;
                row.m_Com_Skill.SetData(tech, null, -1, null, false, false, true);
            }
        }
        return count;
    }

    protected override bool HasTarget()
    {
        if (m_PetIndex < 0)
        {
            Manager<NotifyManager>.Instance.Tip("请选择宠物");
            return false;
        }
        return true;
    }
}
