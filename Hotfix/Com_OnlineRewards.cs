/*
 * Builds the accumulated-online reward page from a Proto_SC_Activity: today's online time and one
 * line per reward tier. Lines are pooled clones of a hidden template line. SetLines hides every
 * pooled line, then shows and fills one per TopGoods entry. For each tier it shows either the
 * claimed mark or the claim button, and the button sends the claim through ActivityManager.
 * AwardText turns a tier's awards into one text.
 */
using System.Collections.Generic;
using System.Text;
using cfg;
using Proto;
using TMPro;
using UnityEngine;

/// <summary>
/// The accumulated online rewards page of the activity panel ("累计在线奖励"): one line per reward
/// tier (TopGoods), claimed tiers marked by Month, tiers up to Status claimable.
/// </summary>
public class Com_OnlineRewards : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_onlinerewards.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Time;
    public RectTransform m_Tran_Root;
    public Line m_Com_Line;

    public readonly List<Line> m_Lines = new List<Line>();

    /// <summary>
    /// One reward tier: its name, its awards and the claim button.
    /// </summary>
    public class Line
    {
        public ReferenceCollector collector;
        public TextMeshProUGUI m_Txt_Name;
        public TextMeshProUGUI m_Txt_Award;
        public CustomButton m_Btn_Get;
        public GameObject m_Obj_Got;

        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objects = collector.ReferenceMap;
            m_Txt_Name = objects[0] as TextMeshProUGUI;
            m_Txt_Award = objects[1] as TextMeshProUGUI;
            m_Btn_Get = objects[2] as CustomButton;
            m_Obj_Got = objects[3] as GameObject;
        }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Txt_Time = objects[0] as TextMeshProUGUI;
        m_Tran_Root = objects[1] as RectTransform;
        m_Com_Line = new Line();
        m_Com_Line.InitGeneralObjects(objects[2] as ExportUI);
        // The template is hidden so only its clones appear as tiers.
        m_Com_Line.collector.gameObject.SetActive(false);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Time = null;
        m_Tran_Root = null;
        m_Com_Line = null;
        // Drops the pool references only; the cloned objects stay in place.
        m_Lines.Clear();
    }

    public void SetOnlineRewards(Proto_SC_Activity info, string uid)
    {
        // Showtime is divided by 60 with integer division, so 3599 shows 59.
        m_Txt_Time.text = $"今日累计在线：{info.Showtime / 60}分钟";
        SetLines(info, uid, "在线{0}档", "领取累计在线奖励");
    }

    /// <summary>
    /// Tier i (0-based) is claimed when Month[i] is set and claimable while i is below Status; the
    /// claim sends the 1-based tier.
    /// </summary>
    protected void SetLines(Proto_SC_Activity info, string uid, string name, string getType)
    {
        // Every line is hidden first, so pooled lines past this TopGoods count stay hidden.
        foreach (var line in m_Lines)
        {
            line.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < info.TopGoods.Count; i++)
        {
            Line line;
            if (m_Lines.Count > i)
            {
                line = m_Lines[i];
            }
            else
            {
                line = new Line();
                // Clones the template's collector component and binds the new line to the copy.
                line.InitGeneralObjects(Object.Instantiate(m_Com_Line.collector, m_Tran_Root));
                m_Lines.Add(line);
            }
            // Declared inside the loop so each claim closure keeps its own tier.
            int tier = i + 1;
            // A Month list shorter than TopGoods counts the missing tiers as not claimed.
            bool got = info.Month.Count > i && info.Month[i];
            line.collector.gameObject.SetActive(true);
            line.m_Txt_Name.text = string.Format(name, tier);
            line.m_Txt_Award.text = AwardText(info.TopGoods[i].List);
            line.m_Obj_Got.SetActive(got);
            // With Status 2 and nothing claimed, tiers 1 and 2 show the button and tier 3 does
            // not; a claimed tier never does.
            line.m_Btn_Get.gameObject.SetActive(!got && i < info.Status);
            // Reused lines drop the previous handler so one click sends one claim.
            line.m_Btn_Get.onClick.RemoveAllListeners();
            line.m_Btn_Get.onClick.AddListener(() => Manager<ActivityManager>.Instance.SendActivity(getType, uid, tier, info.ActivityId));
        }
    }

    /// <summary>
    /// "name xcount" for each award: items by their table name, currencies by their type.
    /// </summary>
    public static string AwardText(IEnumerable<Proto_AwardData> awards)
    {
        var text = new StringBuilder();
        foreach (var award in awards)
        {
            if (text.Length > 0)
            {
                // Awards are separated by one space, with none leading.
                text.Append(' ');
            }
            if (award.Item != null)
            {
                var config = ConfigManager.Instance.GetTbItemConfig().GetOrDefault(award.Item.Id);
                // Uses the item's table name, else its id. The count is Pile but at least 1, so
                // Pile 0 shows x1.
                text.Append($"{(config != null ? config.Name : award.Item.Id.ToString())}x{System.Math.Max(1, award.Item.Pile)}");
            }
            else
            {
                // Prints the enum member name for Id, or the bare number when Id matches no
                // member, followed by Count.
                text.Append($"{(PROTO_CURRENCY)award.Id}x{award.Count}");
            }
        }
        return text.ToString();
    }
}
