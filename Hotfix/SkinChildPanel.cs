/*
 * Shows one character's skin collection: a scrolling grid of skins from a Proto_SC_Frame reply, a
 * preview model, a collection count with its bonus, and details for the selected skin with
 * equip/unequip and level-up buttons. RoleEffectsChildPanel calls Open or RefreshUI(uid, info)
 * with each reply, and both copy the reply's skin list. OnShow creates the preview, wires the
 * buttons and the player data event, and calls RefreshUI, which reloads the grid. Grid cells are
 * Com_SkinPrefabs keyed by instance ID, and m_ObjIDDic maps each skin index to its cell. One frame
 * after each refresh, the selected cell's button is clicked so that OnClickItemCallabck fills in
 * the details. Both buttons act on the skin at selectIndex.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Other;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SkinChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/skinchildpanel.prefab";

    public ReferenceCollector collector;
    public Com_TipBtn m_Com_TipBtn;
    public LoopGridScroll m_GRoll_ScrollView;
    public TextMeshProUGUI m_Txt_Collect;
    public TextMeshProUGUI m_Txt_CollectAttr;
    public Com_SkinPrefabs m_Com_SkinPrefabs;
    public TextMeshProUGUI m_Txt_SkinLevel;
    public ScrollRect m_Rollv_SkinAttr;
    public TextMeshProUGUI m_Txt_SkinAttr;
    public Com_UICharacterDisplay m_Com_UICharacterDisplay;
    public TextMeshProUGUI m_Txt_SkinName;
    public TextMeshProUGUI m_Txt_SkinDetial;
    public TextMeshProUGUI m_Txt_SkinObtain;
    public TextMeshProUGUI m_Txt_SkinTime;
    public CustomButton m_Btn_SkinSubmit;
    public CustomButton m_Btn_UpLevel;

    private string m_Uid;
    private Proto_SC_Frame m_Info;
    /// <summary>
    /// Index into m_InfoList of the selected skin. It is reset to 0 in OnShow and kept across
    /// RefreshUI, so a reload selects the same skin again.
    /// </summary>
    private int selectIndex = -1;
    /// <summary>
    /// Cell components keyed by cell GameObject instance ID, so reused cells keep one
    /// Com_SkinPrefabs.
    /// </summary>
    private Dictionary<int, Com_SkinPrefabs> m_ItemDic;
    private List<Proto_SkinData> m_InfoList;
    private PlayerData m_playerData;
    private UICharacterDisplay objSkinAnimSys;
    /// <summary>
    /// Pool of attribute lines cloned from m_Txt_SkinAttr and reused across selections.
    /// </summary>
    private List<GameObject> m_attrStrs;
    /// <summary>
    /// Maps a skin index to the instance ID of the cell last bound to it; OnFrameCallback uses it
    /// to find the selected cell.
    /// </summary>
    private Dictionary<int, int> m_ObjIDDic;

    /// <summary>
    ///   获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var nameKeyPairs = collector.ReferenceMap;
        m_Com_TipBtn = new Com_TipBtn();
        // Slots are positional; slots 0, 4 and 8 are ExportUI objects wrapped in nested
        // components, and the rest are direct components.
        m_Com_TipBtn.InitGeneralObjects(nameKeyPairs[0] as ExportUI);
        m_GRoll_ScrollView = nameKeyPairs[1] as LoopGridScroll;
        m_Txt_Collect = nameKeyPairs[2] as TextMeshProUGUI;
        m_Txt_CollectAttr = nameKeyPairs[3] as TextMeshProUGUI;
        m_Com_SkinPrefabs = new Com_SkinPrefabs();
        m_Com_SkinPrefabs.InitGeneralObjects(nameKeyPairs[4] as ExportUI);
        m_Txt_SkinLevel = nameKeyPairs[5] as TextMeshProUGUI;
        m_Rollv_SkinAttr = nameKeyPairs[6] as ScrollRect;
        m_Txt_SkinAttr = nameKeyPairs[7] as TextMeshProUGUI;
        m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
        m_Com_UICharacterDisplay.InitGeneralObjects(nameKeyPairs[8] as ExportUI);
        m_Txt_SkinName = nameKeyPairs[9] as TextMeshProUGUI;
        m_Txt_SkinDetial = nameKeyPairs[10] as TextMeshProUGUI;
        m_Txt_SkinObtain = nameKeyPairs[11] as TextMeshProUGUI;
        m_Txt_SkinTime = nameKeyPairs[12] as TextMeshProUGUI;
        m_Btn_SkinSubmit = nameKeyPairs[13] as CustomButton;
        m_Btn_UpLevel = nameKeyPairs[14] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_GRoll_ScrollView = null;
        m_Txt_Collect = null;
        m_Txt_CollectAttr = null;
        m_Com_SkinPrefabs.ClearGeneralObjects();
        m_Com_SkinPrefabs = null;
        m_Txt_SkinLevel = null;
        m_Rollv_SkinAttr = null;
        m_Txt_SkinAttr = null;
        m_Com_UICharacterDisplay.ClearGeneralObjects();
        m_Com_UICharacterDisplay = null;
        m_Txt_SkinName = null;
        m_Txt_SkinDetial = null;
        m_Txt_SkinObtain = null;
        m_Txt_SkinTime = null;
        m_Btn_SkinSubmit = null;
        m_Btn_UpLevel = null;
    }

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        // A new list is built from the reply's skins, and later selections index into it.
        m_InfoList = new List<Proto_SkinData>(m_Info.Skin);
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        selectIndex = 0;
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        // The preview is created once per show and destroyed in OnDestroy.
        objSkinAnimSys = UICharacterDisplay.Create(m_Com_UICharacterDisplay, true, null);
        m_Btn_SkinSubmit.onClick.AddListener(OnClickSkinCallback);
        m_Btn_UpLevel.onClick.AddListener(OnClickUpLevelCallback);
        m_ItemDic = new Dictionary<int, Com_SkinPrefabs>();
        m_attrStrs = new List<GameObject>();
        m_ObjIDDic = new Dictionary<int, int>();
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // PlayerDataHolder's event is static, so without this unsubscribe it would keep calling
        // RefreshUI on this panel after destruction.
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        objSkinAnimSys?.Destroy();
        objSkinAnimSys = null;
        foreach (var item in m_ItemDic) item.Value.ClearGeneralObjects();
        m_ItemDic.Clear();
        m_ItemDic = null;
        m_playerData = null;
        m_attrStrs.Clear();
        m_attrStrs = null;
        m_ObjIDDic.Clear();
        m_ObjIDDic = null;
    }

    private void OnPlayerDataChanged(string uid)
    {
        // Refreshes only when the changed player is the character shown here.
        if (m_Uid == uid) RefreshUI();
    }

    /// <summary>
    ///   刷新界面
    /// </summary>
    public void RefreshUI(string uid, Proto_SC_Frame info)
    {
        m_Uid = uid;
        m_Info = info;
        m_InfoList = new List<Proto_SkinData>(m_Info.Skin);
        RefreshUI();
    }

    private void RefreshUI()
    {
        m_playerData = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // The preview first takes the player's own animation and headdress; the auto-click one
        // frame later replaces the animation with the selected skin's Grano.
        objSkinAnimSys.SetCharacter(m_playerData.animationDataID, 0, 0, "");
        objSkinAnimSys.SetAccessory(m_playerData.headDress);
        // The grid reloads with selectIndex as its start index, so the selection stays in view.
        m_GRoll_ScrollView.Load(m_InfoList.Count, selectIndex);
        var collectCount = GetCollectCount();
        m_Txt_Collect.text = $"皮肤收集:<color=#8E460F>{collectCount}/{m_InfoList.Count}</color>";
        SkinCollectConfig skinCollect;
        // The bonus row is looked up by exact owned count. For example, 3 owned of 10 shows "3/10"
        // and the config row with key 3; a count with no row shows 0%.
        if (Manager<ConfigManager>.Instance.GetTbSkinCollectConfig().DataMap.TryGetValue(collectCount,
                out skinCollect))
            m_Txt_CollectAttr.text = $"皮肤加成:<color=#8E460F>{skinCollect.Bonus}%角色属性</color>";
        else
            m_Txt_CollectAttr.text = $"皮肤加成:<color=#8E460F>{0}%角色属性</color>";

        // The same deferred auto-click pattern as in RoleEffectsChildPanel; it needs the selected
        // index to have been bound through OnCellValidCallback.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }

    private int GetCollectCount()
    {
        var i = 0;
        foreach (var item in m_InfoList)
            if (item.Flg)
                i++;
        return i;
    }

    private void OnFrameCallback()
    {
        // Follows selected index → instance ID → cell and invokes that cell's button click event,
        // as a user tap would.
        m_ItemDic[m_ObjIDDic[selectIndex]].m_Button.onClick?.Invoke();
    }

    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var instId = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(instId))
        {
            var item = new Com_SkinPrefabs();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(instId, item);
        }

        var itemInfo = m_InfoList[rIndex];
        m_ItemDic[instId].SetData(itemInfo, rIndex, m_Uid, OnClickItemCallabck);
        // Rebinding a cell also refreshes its highlight, because a reused cell may have shown the
        // selected index before.
        m_ItemDic[instId].SetSelect(rIndex == selectIndex);
        // Overwritten rather than added because reused cells move between indices, so the mapping
        // must track the latest binding.
        if (m_ObjIDDic.ContainsKey(rIndex))
            m_ObjIDDic[rIndex] = instId;
        else
            m_ObjIDDic.Add(rIndex, instId);
    }

    private void OnClickItemCallabck(int index)
    {
        selectIndex = index;
        // A cell is highlighted when its m_Index equals the clicked index.
        foreach (var item in m_ItemDic.Values) item.SetSelect(item.m_Index == index);
        var curSkin = m_InfoList[selectIndex];
        // The skin's Grano, cast to uint, replaces the preview's animation ID.
        objSkinAnimSys.SetCharacter((uint)curSkin.Grano, 0, 0, "");
        m_Txt_SkinObtain.text = curSkin.Source;
        m_Txt_SkinName.text = curSkin.Name;
        var skinAttr = new List<Proto_AttrList>(curSkin.ArrtList);
        SetSkinAttr(skinAttr);
        var _time = "到期时间：";
        // Type 2 is time-limited, and its Time is formatted as yyyy/MM/dd HH:mm; Type 1 is
        // permanent. Any other type leaves only the prefix.
        if (curSkin.Type == 2)
            _time += TimeFormat.GetDateTime(curSkin.Time.ToString()).ToString("yyyy/MM/dd HH:mm");
        else if (curSkin.Type == 1)
            _time += "永久";
        m_Txt_SkinTime.text = _time;
        m_Txt_SkinLevel.text = $"LV.{curSkin.Level}";
        // An owned skin enables the submit button, titled "卸 下" when the player's skinId equals
        // this skin's Id and "装 备" otherwise. OnClickSkinCallback compares this title text, so the
        // two strings must stay identical. An unowned skin grays the button and hides level-up.
        if (curSkin.Flg)
        {
            m_Btn_SkinSubmit.SetNormal();
            if (m_playerData.skinId == curSkin.Id)
                m_Btn_SkinSubmit.Title.text = "卸 下";
            else
                m_Btn_SkinSubmit.Title.text = "装 备";
            m_Btn_UpLevel.gameObject.SetActive(true);
        }
        else
        {
            m_Btn_SkinSubmit.SetGray();
            m_Btn_UpLevel.gameObject.SetActive(false);
        }
    }

    private void SetSkinAttr(List<Proto_AttrList> arrtList)
    {
        if (arrtList.Count > 0)
            for (var i = 0; i < arrtList.Count; i++)
            {
                GameObject item = null;
                if (m_attrStrs.Count > i)
                    item = m_attrStrs[i];
                else
                {
                    item = UnityEngine.Object.Instantiate(m_Txt_SkinAttr.gameObject, m_Rollv_SkinAttr.content);
                    m_attrStrs.Add(item);
                }

                item.SetActive(true);
                item.GetComponent<TextMeshProUGUI>().text =
                    $"{GetAttrStrByType(arrtList[i].AttrType)}: +{arrtList[i].AttrValue}";
            }

        for (var i = arrtList.Count; i < m_attrStrs.Count; i++) m_attrStrs[i].SetActive(false);
    }

    private string GetAttrStrByType(string type)
    {
        // An unknown attribute type maps to an empty name, so the line reads ": +value".
        var str = "";
        switch (type)
        {
            case "atk":
                str = "攻击";
                break;
            case "def":
                str = "防御";
                break;
            case "quick":
                str = "敏捷";
                break;
            case "magic":
                str = "精神";
                break;
            case "recovery":
                str = "回复";
                break;
            case "poison":
                str = "中毒";
                break;
            case "sleep":
                str = "昏睡";
                break;
            case "stone":
                str = "石化";
                break;
            case "drunk":
                str = "醉酒";
                break;
            case "confusion":
                str = "混乱";
                break;
            case "amnesia":
                str = "遗忘";
                break;
            case "critical":
                str = "必杀";
                break;
            case "counter":
                str = "反击";
                break;
            case "hit":
                str = "命中";
                break;
            case "avoid":
                str = "闪躲";
                break;
            case "hp":
                str = "生命";
                break;
            case "fp":
                str = "魔法";
                break;
        }

        return str;
    }

    // 卸下、装备
    private void OnClickSkinCallback()
    {
        var time = "";
        // Expiry text is computed only for Type 2; Type 1 shows the permanent label, and any other
        // type shows an empty time.
        if (m_InfoList[selectIndex].Type == 2)
            time = TimeFormat.GetDateTime(m_InfoList[selectIndex].Time.ToString()).ToString("yyyy/MM/dd HH:mm");
        // The action is chosen by comparing the button title. Unequip sends id 0 and equip sends
        // the selected skin's Id, and each request goes out only after the message box is
        // confirmed. The equip lambda reads selectIndex when confirmed, not when the box opens.
        if (m_Btn_SkinSubmit.Title.text == "卸 下")
            Manager<NotifyManager>.Instance.ShowMessageBox("是否取消皮肤显示\n该皮肤到期时间：" + (m_InfoList[selectIndex].Type == 1 ? "永久" : time),
                "",
                () => { Manager<SkinManager>.Instance.SendFrame("卸下皮肤", m_Uid, 0); },
                "", "", MessageBoxType.Confirm, null, -1f);
        else
            Manager<NotifyManager>.Instance.ShowMessageBox("是否装备该皮肤？\n该皮肤到期时间：" + (m_InfoList[selectIndex].Type == 1 ? "永久" : time),
                "",
                () => { Manager<SkinManager>.Instance.SendFrame("装备皮肤", m_Uid, m_InfoList[selectIndex].Id); },
                "", "", MessageBoxType.Confirm, null, -1f);
    }

    // skin升级
    private void OnClickUpLevelCallback()
    {
        // Sends the selected skin's Id with m_Uid; this button is only visible for owned skins.
        Manager<SkinManager>.Instance.SendUpLevelSkin(m_InfoList[selectIndex].Id, m_Uid);
    }
}
