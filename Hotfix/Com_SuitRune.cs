/*
 * Fills an item-info block with the item's suit membership and its rune lines. GetEquipSuit turns
 * two 32-bit flag fields into suit config entries, and SetData labels the item with the first of
 * them. For an item whose Index is below the equipment count, it also counts how many of the
 * selected player's first eight items share that suit and derives the suit's largest tier. Rune
 * lines are built from the rune power config, with the main rune first, and each line is formatted
 * by SetPowerNameStr.
 */
using System.Collections.Generic;
using System.Text;
using cfg;
using cfg.Item;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_SuitRune : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_suitrune.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Suit;
    public TextMeshProUGUI m_Txt_Suit;
    public Image m_Img_Rune;
    public TextMeshProUGUI m_Txt_RuneName;
    public TextMeshProUGUI m_Txt_Rune;

    /// <summary>
    /// Holds the item last passed to SetData; OnClear sets it back to null.
    /// </summary>
    private Proto_ItemData m_ItemData;

    #region 虚函数

    void OnInit()
    {
    }

    void OnClear()
    {
        m_ItemData = null;
    }

    #endregion

    #region 接口

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject _collectorObj)
    {
        ReferenceCollector _collector = _collectorObj.GetComponent<ReferenceCollector>();

        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector _collector)
    {
        collector = _collector;

        var _RefObjs = _collector.ReferenceMap;

        m_Img_Suit = _RefObjs[0] as Image;
        m_Txt_Suit = _RefObjs[1] as TextMeshProUGUI;
        m_Img_Rune = _RefObjs[2] as Image;
        m_Txt_RuneName = _RefObjs[3] as TextMeshProUGUI;
        m_Txt_Rune = _RefObjs[4] as TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

        m_Img_Suit = null;
        m_Txt_Suit = null;
        m_Img_Rune = null;
        m_Txt_RuneName = null;
        m_Txt_Rune = null;
    }

    #endregion

    public void SetData(Proto_ItemData itemData)
    {
        m_ItemData = itemData;
        List<EquipSuitConfig> suitList = GetEquipSuit(m_ItemData);
        if (suitList.Count > 0)
        {
            // Only an Index below EQUIPMENT_COUNT gets the count/max suffix; other items show just
            // the suit name.
            if (itemData.Index < CharacterDefine.EQUIPMENT_COUNT)
            {
                int count = 0;
                // Checks slots 0 to 7 of the selected player's item list, so that list must have
                // at least eight entries; only the first suit of each item is compared.
                for (int i = 0; i < 8; i++)
                {
                    ItemData nItemData = PlayerDataHolder.GetItemDatasFromUid(PlayerDataHolder.SelectPlayerUid)[i];
                    List<EquipSuitConfig> fixedSuitList = GetEquipSuit(nItemData.data);
                    if (fixedSuitList != null && fixedSuitList.Count > 0 && fixedSuitList[0].Id == suitList[0].Id)
                    {
                        count++;
                    }
                }
                // The last non-empty tier wins. For example, if SuitAttr2 and SuitAttr4 have
                // entries, maxNum is 4; if no tier has entries, it stays 0.
                int maxNum = 0;
                if (suitList[0].SuitAttr2.Count > 0)
                    maxNum = 2;
                if (suitList[0].SuitAttr3.Count > 0)
                    maxNum = 3;
                if (suitList[0].SuitAttr4.Count > 0)
                    maxNum = 4;
                if (suitList[0].SuitAttr5.Count > 0)
                    maxNum = 5;
                if (suitList[0].SuitAttr6.Count > 0)
                    maxNum = 6;
                if (suitList[0].SuitAttr7.Count > 0)
                    maxNum = 7;
                if (suitList[0].SuitAttr8.Count > 0)
                    maxNum = 8;

                m_Txt_Suit.text = $"套装【{suitList[0].Name}】{count}/{maxNum}";
            }
            else
            {
                m_Txt_Suit.text = $"套装【{suitList[0].Name}】";
            }
            m_Img_Suit.gameObject.SetActive(true);
        }
        else
        {
            m_Img_Suit.gameObject.SetActive(false);
        }

        // Indexing DataMap throws KeyNotFoundException for a rune id that is missing from the
        // config.
        Dictionary<int, RunePowerConfig> runePowerConfigMap = Manager<ConfigManager>.Instance.GetTbRunePowerConfig().DataMap;
        StringBuilder sbRune = new StringBuilder();
        // A main rune id of 0 or less hides both the rune image and the rune text, although
        // secondary lines are still written into the hidden text.
        if (itemData.RuneIdMain > 0)
        {
            m_Img_Rune.gameObject.SetActive(true);
            m_Txt_Rune.gameObject.SetActive(true);
            m_Txt_RuneName.text = $"{runePowerConfigMap[itemData.RuneIdMain].Name}·符文石";
            sbRune.Append($"<color=#FF7E56>主：</color><color=#FFD73E>{SetPowerNameStr(runePowerConfigMap[itemData.RuneIdMain].PowerName, itemData.RuneValueMain)}</color>\n");
        }
        else
        {
            m_Img_Rune.gameObject.SetActive(false);
            m_Txt_Rune.gameObject.SetActive(false);
        }
        // Secondary runes are appended in slot order 1 to 4, one line each, and only for ids above
        // 0.
        if (itemData.RuneId1 > 0)
        {
            sbRune.Append($"{SetPowerNameStr(runePowerConfigMap[itemData.RuneId1].PowerName, itemData.RuneValue1)}\n");
        }
        if (itemData.RuneId2 > 0)
        {
            sbRune.Append($"{SetPowerNameStr(runePowerConfigMap[itemData.RuneId2].PowerName, itemData.RuneValue2)}\n");
        }
        if (itemData.RuneId3 > 0)
        {
            sbRune.Append($"{SetPowerNameStr(runePowerConfigMap[itemData.RuneId3].PowerName, itemData.RuneValue3)}\n");
        }
        if (itemData.RuneId4 > 0)
        {
            sbRune.Append($"{SetPowerNameStr(runePowerConfigMap[itemData.RuneId4].PowerName, itemData.RuneValue4)}\n");
        }
        m_Txt_Rune.text = sbRune.ToString();
    }

    /// <summary>
    /// 获取装备的套装
    /// </summary>
    private List<EquipSuitConfig> GetEquipSuit(Proto_ItemData itemData)
    {
        var suitList = new List<EquipSuitConfig>();

        // A null item or a false UseFlag yields an empty list, never null.
        if (itemData != null && itemData.UseFlag)
        {
            var suitConfig = Manager<ConfigManager>.Instance.GetTbEquipSuitConfig().DataMap;
            // Bit i of SuitFlag1 maps to suit id i+1. For example, SuitFlag1 = 5 (bits 0 and 2)
            // gives ids 1 and 3. Ids absent from the config are skipped, so the list is in
            // ascending id order and suitList[0] is the lowest id.
            for (int i = 0; i < 32; i++)
            {
                uint mask = (uint)(1 << i);
                if ((itemData.SuitFlag1 & mask) != 0 && suitConfig.ContainsKey(i + 1))
                {
                    suitList.Add(suitConfig[i + 1]);
                }
            }

            // Bit j of SuitFlag2 maps to suit id 33+j, continuing the numbering after SuitFlag1.
            for (int i = 32; i < 64; i++)
            {
                uint mask = (uint)(1 << (i - 32));
                if ((itemData.SuitFlag2 & mask) != 0 && suitConfig.ContainsKey(i + 1))
                {
                    suitList.Add(suitConfig[i + 1]);
                }
            }
        }
        return suitList;
    }

    /// <summary>
    /// Splits on spaces and needs at least two tokens, otherwise it returns an empty string. The
    /// first token is shown as the name, and in the second token every "x" is replaced by value, or
    /// every "n" if it has no "x". For example, "Attack +x%" with 12 becomes "Attack" and "+12%".
    /// Tokens after the second are dropped, and a second token with neither letter gives an empty
    /// value part.
    /// </summary>
    private string SetPowerNameStr(string str, int value)
    {
        string strResult = string.Empty;
        string[] keyValuePairs = str.Trim().Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (keyValuePairs.Length >= 2)
        {
            string subStr = string.Empty;
            if (keyValuePairs[1].Contains("x"))
            {
                subStr = keyValuePairs[1].Replace("x", $"{value}");
            }
            else if (keyValuePairs[1].Contains("n"))
            {
                subStr = keyValuePairs[1].Replace("n", $"{value}");
            }
            strResult = $"<color=#FBF4E1>{keyValuePairs[0]}</color><color=#77C200>{subStr}</color>";
        }
        return strResult;
    }
}
