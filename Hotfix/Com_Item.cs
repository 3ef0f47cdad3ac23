/*
 * Drives one reusable item slot in the UI. It fills the icon, count, name, label, quality
 * background and status markers from several sources: proto item records, bank updates,
 * message-box requirements, scene entities, config ids and currencies. InitGeneralObjects must run
 * first, because it binds every widget from the prefab's ReferenceCollector; OnInit then hooks the
 * click, long-press and pointer-up handlers on the root CustomButton. Most fill methods start from
 * SetEmpty or overwrite the same widgets, so anything a call does not touch keeps the previous
 * item's state. ClearGeneralObjects undoes the binding.
 */
using cfg;
using cfg.Item;
using DG.Tweening;
using Framework;
using Moli.Common;
using Proto;
using UnityEngine;
using UnityEngine.UI;

public class Com_Item : IUIGeneral {
    public PointerClickListener Button;

    /// <summary>
    /// Item record stored by the proto-item SetData overload and by SetMakeItemData. setItemStatus
    /// reads its Locked value, and SetEmpty clears it.
    /// </summary>
    private Proto_ItemData m_Info;

    public Proto_ItemData ItemInfo {
        get { return m_Info; }
    }
    public CustomButton m_Button;
    /// <summary>
    /// Message box and index set by the Proto_MessageBox overload; both are passed to
    /// m_messageCallback when the root button is clicked.
    /// </summary>
    public Proto_MessageBox m_messageInfo;
    private System.Action<Proto_MessageBox, int> m_messageCallback;
    public int m_Index;
    private Image m_Bg;

    private bool lockflag = false;

    public bool IsNameFlag {
        get { return isnameflg; }
        set {
            isnameflg = value;
            if (m_Txt_Name != null) {
                m_Txt_Name.gameObject.SetActive(isnameflg);
            }
        }
    }

    private bool isnameflg = false;

    /// <summary>
    /// When false, SetQualityBg returns without touching the background. Only SetDataById changes
    /// this, so its choice outlives that call.
    /// </summary>
    private bool m_isSetQuality = true;
    private bool useflag = true;

    public bool UseFlag {
        get { return useflag; }
        set {
            useflag = value;
            setItemStatus();
        }
    }

    public bool LockFlag {
        get { return lockflag; }
        set {
            lockflag = value;
            setItemStatus();
        }
    }

    /// <summary>
    /// Applies lock and use state. A locked slot hides whichever icon is in use (the plain icon
    /// when enabled, otherwise the pray icon) and shows the locker. The use marker shows only when
    /// the slot is neither locked nor usable, and it is hidden again for items whose Locked value
    /// is 1. Runs on every UseFlag or LockFlag set.
    /// </summary>
    private void setItemStatus() {
        if (m_Img_Icon.enabled) {
            m_Img_Icon.gameObject.SetActive(!lockflag);
        }
        else {
            m_Obj_PrayIcon.SetActive(!lockflag);
        }

        m_Obj_Locker.gameObject.SetActive(lockflag);

        m_Obj_Use.gameObject.SetActive(!lockflag && !useflag);

        if (m_Info != null && m_Obj_Use.activeSelf && m_Info.Locked == 1) {
            m_Obj_Use.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both widgets start hidden and stay hidden when there is no item or it is unusable. Progress
    /// is an integer percent: 3/10 gives 30, which is over 10 and at most 50, so a half-transparent
    /// yellow overlay; 1/10 gives 10, red; 6/10 gives 60, no overlay. A MaxDurable of 1 or less
    /// shows a fixed 1/1.
    /// </summary>
    public void RefreshDurability() {
        m_Txt_Durability.gameObject.SetActive(false);
        m_Img_Durability.gameObject.SetActive(false);
        if (ItemInfo == null || !ItemInfo.UseFlag) {
            return;
        }

        if (ItemInfo.MaxDurable > 1) {
            m_Txt_Durability.text = string.Format("{0}/{1}", ItemInfo.MinDurable, ItemInfo.MaxDurable);
            int progress = ItemInfo.MinDurable * 100 / ItemInfo.MaxDurable;

            if (progress <= 50 && progress > 10) {
                m_Img_Durability.gameObject.SetActive(true);
                m_Img_Durability.color = new Color(1f, 1f, 0f, 0.5f);
            }
            else if (progress <= 10) {
                m_Img_Durability.gameObject.SetActive(true);
                m_Img_Durability.color = new Color(1f, 0f, 0f, 0.5f);
            }
            else {
                m_Img_Durability.gameObject.SetActive(false);
            }
        }
        else {
            m_Txt_Durability.text = "1/1";
            m_Img_Durability.gameObject.SetActive(false);
        }

        m_Txt_Durability.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the slot from a bank update without storing m_Info. The sprite loader is cleared first
    /// so an earlier load cannot land on this icon. A GraNo of 0 only turns the icon off.
    /// </summary>
    public void SetData(Proto_Bank_UpdateItem info, bool showAppaisal = false) {
        SpriteLoader spriteLoader = SpriteLoader.Get(m_Img_Icon.gameObject);
        spriteLoader.SetToNull();

        m_Txt_Name.text = "";
        if (info.GraNo == 0) {
            m_Img_Icon.enabled = false;
        }
        else {
            if (info.Type == 58) {// 祈灵进度
                SetPrayItemData(info.GraNo);
            }
            else {
                m_Img_Icon.enabled = true;
                m_Obj_PrayIcon.gameObject.SetActive(false);
                Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint) info.GraNo);
            }
        }

        // The count shows only for piles above one.
        m_Obj_Num.SetActive(info.Pile > 1);
        if (info.Pile > 1) {
            m_Txt_Num.text = info.Pile.ToString();
        }
        else {
            m_Txt_Num.text = "";
        }

       cfg.Item.ItemConfig cfg = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Itemid);
        // With showAppaisal false, the appraisal marker and label keep the previous slot state.
        if (showAppaisal) {
            // The marker shows for items lacking the appraisal flag; a label from config appears
            // only once the item is appraised.
            bool isAppaisal = ((PROTO_ITEM_FLAG) info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
            m_Obj_Appraisal.SetActive(!isAppaisal);
            if (isAppaisal) {
                bool hasLabel = false;
                if (cfg != null && !string.IsNullOrEmpty(cfg.Label)) {
                    hasLabel = true;
                }

                if (hasLabel) {
                    m_Img_Label.gameObject.SetActive(true);
                    m_Txt_Label.text = cfg.Label;
                }
                else {
                    m_Img_Label.gameObject.SetActive(false);
                }
            }
        }

        if (cfg != null) {
            int quality = cfg.Quality;
            SetQualityBg(quality);
        }

        // Must follow the appraisal step: dice-pass items show the lock status only while the
        // appraisal marker is hidden.
        m_Obj_LockStatus.gameObject.SetActive(((PROTO_ITEM_FLAG) info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) && !this.m_Obj_Appraisal.gameObject.activeSelf);
    }

    public void SetAdd(bool flg) {
        if (flg) {
            m_Obj_Info.SetActive(false);
            m_Obj_Add.SetActive(true);
        }
        else {
            m_Obj_Info.SetActive(true);
            m_Obj_Add.SetActive(false);
        }
    }

    /// <summary>
    /// Resets to a blank slot; enableIcon keeps the icon component on. useflag is assigned
    /// directly, so setItemStatus does not run, and the locker, the lock flag and the name object's
    /// visibility stay as they were. Quality -1 picks the default background unless quality is
    /// switched off.
    /// </summary>
    public void SetEmpty(bool enableIcon = false) {
        m_Img_Icon.enabled = enableIcon;
        m_Obj_PrayIcon.SetActive(false);
        m_Info = null;
        m_Obj_Num.SetActive(false);
        m_Txt_Name.text = "";
        m_Txt_Durability.text = "";
        useflag = true;
        m_Obj_Appraisal.SetActive(false);
        m_Obj_Use.SetActive(false);
        m_Img_Label.gameObject.SetActive(false);
        SetQualityBg(-1);
        SetSelected(false);
        SetAdd(false);
        m_Obj_LockStatus.gameObject.SetActive(false);
    }

    public void SetData(ItemData info, bool isNum = true, bool isName = false, bool showAppaisal = true) {
        SetData(info.data, isNum, isName, showAppaisal);
    }

    /// <summary>
    /// Forces the count on with num after the main overload, so 0 and 1 are shown too, unlike the
    /// pile rule there.
    /// </summary>
    public void SetData(Proto_ItemData info, int num, bool isName = false, bool showAppaisal = true) {
        SetData(info, true, isName, showAppaisal);
        m_Obj_Num.SetActive(true);
        m_Txt_Num.text = num.ToString();
    }

    public void SetVisible(bool flg) {
        collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// Main fill from a proto item. A null item, or one whose UseFlag is false, ends in SetEmpty.
    /// </summary>
    public void SetData(Proto_ItemData info, bool isNum = true, bool isName = false, bool showAppaisal = true) {
        if (info != null) {
            // Stored before LockFlag is cleared so setItemStatus can read Locked. That clear also
            // reads m_Img_Icon.enabled, still left from the previous item, to pick which icon to
            // re-show.
            m_Info = info;
            m_Img_Durability.gameObject.SetActive(false);
            m_Txt_Durability.gameObject.SetActive(false);
            LockFlag = false;
            if (info == null || !info.UseFlag) {
                SetEmpty();
                return;
            }

            bool isAppaisal = ((PROTO_ITEM_FLAG) info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL);
            m_Obj_Appraisal.SetActive(!isAppaisal && showAppaisal);

            SetAdd(false);

            // With isNum false, only the count object is hidden; its text is left as it was.
            m_Obj_Num.SetActive(isNum && info.Pile > 1);
            if (isNum) {
                if (info.Pile > 1) {
                    m_Txt_Num.text = info.Pile.ToString();
                }
                else {
                    m_Txt_Num.text = "";
                }
            }

            // Food items load their image straight from the item atlas folder, type 58 uses the
            // pray icon path, and every other type goes through ItemManager.
            if (info.Type == (int) cfg.Item.eItemType.Foods) {
                m_Img_Icon.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/item/{0}.png", info.Grano)).SetNativeSize(true);
                m_Img_Icon.enabled = true;
                m_Img_Icon.gameObject.SetActive(true);
                m_Obj_PrayIcon.gameObject.SetActive(false);
            }
            else if (info.Type == 58) { // 祈灵进度
                SetPrayItemData(info.Grano);
            }
            else {
                Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint) info.Grano);
                m_Img_Icon.enabled = true;
                m_Img_Icon.gameObject.SetActive(true);
                m_Obj_PrayIcon.gameObject.SetActive(false);
            }

            m_Txt_Name.gameObject.SetActive(isName);
            m_Txt_Name.text = info.Name;
            
            
            
            // Config is looked up by info.Id here, while the bank-update overload uses Itemid.
            cfg.Item.ItemConfig config = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(info.Id);
            if (isAppaisal) {
                bool hasLabel = false;
                if (config != null && !string.IsNullOrEmpty(config.Label)) {
                    hasLabel = true;
                }

                if (hasLabel) {
                    m_Img_Label.gameObject.SetActive(true);
                    m_Txt_Label.text = config.Label;
                }
                else {
                    m_Img_Label.gameObject.SetActive(false);
                }
            }
            else {
                m_Img_Label.gameObject.SetActive(false);
            }

            // Make-tool and chest-tool items whose Equip.AttackPower is 1 replace any label with
            // one of two fixed status texts, chosen by type.
            if (info.Type == (int) cfg.Item.eItemType.IT_MAKETOOL || info.Type == (int) cfg.Item.eItemType.IT_CHESTTOOL) {
                if (info.Equip.AttackPower == 1) {
                    m_Img_Label.gameObject.SetActive(true);
                    m_Txt_Label.text = info.Type == (int) cfg.Item.eItemType.IT_MAKETOOL ? "采集中" : "开启中";
                }
            }

            m_Obj_LockStatus.gameObject.SetActive(((PROTO_ITEM_FLAG) info.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) && !this.m_Obj_Appraisal.gameObject.activeSelf);
            // Without a config, the background keeps its previous sprite.
            if (config != null) {
                int quality = config.Quality;
                SetQualityBg(quality);
            }
        }
        else {
            SetEmpty();
        }
    }

    /// <summary>
    /// A Need of 0 is written back into rdata as Nums, so the caller's record changes. Nums 5 with
    /// Need 0 shows 5/5 in dark brown; Need 8 with Nums 5 shows 8/5 in red.
    /// </summary>
    public void SetData(Proto_MessageBox rdata, int rIndex) {
        SetData(rdata.Item, true, false, false);
        if (rdata.Need == 0) rdata.Need = rdata.Nums;
        m_Txt_Num.text = string.Format("{0}/{1}", rdata.Need, rdata.Nums);
        m_Txt_Num.color = rdata.Nums >= rdata.Need ? (Color) new Color32(74, 23, 5, 255) : Color.red;
        m_Obj_Num.SetActive(true);
        m_messageInfo = rdata;
        m_Index = rIndex;
    }

    /// <summary>
    /// Replaces any earlier callback. It is called on the root button's click with the stored
    /// message box and index.
    /// </summary>
    public void SetOnClickCallback(System.Action<Proto_MessageBox, int> action) {
        m_messageCallback = action;
    }

    void onClickCallback() {
        if (m_messageCallback != null) {
            m_messageCallback(m_messageInfo, m_Index);
        }
    }

    /// <summary>
    /// Pet skill books show through the pray icon, using avatarID as the pet id. objectData must be
    /// an ItemEntityData or the cast throws. A pile of 1 shows the count object with empty text,
    /// since the object needs a pile above 0 but the text needs one above 1.
    /// </summary>
    public void SetData(MyEntity info) {
        if (info.itemType == (int) cfg.Item.eItemType.IT_PETSKILLBOOK) {
            SetPrayItemData((int) info.avatarID);
        }
        else {
            m_Img_Icon.enabled = true;
            m_Obj_PrayIcon.SetActive(false);
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, info.avatarID);
        }

        var itemData = (ItemEntityData) info.objectData;
        m_Obj_Num.SetActive(itemData.pile > 0);
        if (itemData.pile > 1) {
            m_Txt_Num.text = itemData.pile.ToString();
        }
        else {
            m_Txt_Num.text = "";
        }

        SetQualityBg(0);
    }

    /// <summary>
    /// Starts from SetEmpty. With showOne, the count shows for any num and is blank only at 0 or
    /// below; otherwise it shows only above 1.
    /// </summary>
    public void SetSimpleData(int icon, int num = 0, bool showOne = false, bool isPrayItem = false) {
        SetEmpty();
        if (!isPrayItem) {
            m_Img_Icon.enabled = true;
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint) icon);
        }
        else {
            SetPrayItemData(icon);
        }

        if (showOne) {
            m_Obj_Num.SetActive(true);
            m_Txt_Num.text = num <= 0 ? "" : num.ToString();
        }
        else {
            m_Obj_Num.SetActive(num > 1);
            m_Txt_Num.text = num <= 1 ? "" : num.ToString();
        }
    }

    /// <summary>
    /// A null item goes through SetEmpty. Otherwise the name object is shown through IsNameFlag,
    /// but its text is not set here.
    /// </summary>
    public void SetMakeItemData(Proto_ItemData item) {
        m_Info = item;
        if (item != null) {
            m_Img_Icon.enabled = true;
            m_Obj_PrayIcon.SetActive(false);
            Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint) item.Grano);
            m_Obj_Num.SetActive(false);
            IsNameFlag = true;
        }
        else {
            SetEmpty();
        }
    }

    
    
    /// <summary>
    /// 设置物品数据
    /// </summary>
    /// <param name="id">配表ID</param>
    /// <param name="num">数量</param>
    /// <param name="showOne">数量为1时，是否显示</param>
    /// <param name="showName">是否名称</param>
    /// <param name="showQuality">是否设置品质背景</param>
    public void SetDataById(int id, int num, bool showOne = false, bool showName = false, bool showQuality = true) {
        // Kept for this and every later SetQualityBg call, including those made from SetEmpty,
        // until the next SetDataById.
        m_isSetQuality = showQuality;
        cfg.Item.ItemConfig cfg = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(id);
        if (cfg != null) {
            bool isPetSkillBook = cfg.Type == (int) eItemType.IT_PETSKILLBOOK;
            // SetSimpleData runs SetEmpty, so the quality, lock status, name and label are rebuilt
            // after it. Vanishatdrop drives the lock-status marker; the name text is set but its
            // visibility is not.
            SetSimpleData(cfg.Imagenumber, num, showOne, isPetSkillBook);
            SetQualityBg(cfg.Quality);
            m_Obj_LockStatus.SetActive(cfg.Vanishatdrop);
            m_Txt_Name.text = showName ? cfg.Secretname : "";
            if (!string.IsNullOrEmpty(cfg.Label)) {
                m_Img_Label.gameObject.SetActive(true);
                m_Txt_Label.text = cfg.Label;
            }
            else {
                m_Img_Label.gameObject.SetActive(false);
            }
        }
        else {
            SetEmpty();
        }
    }


    /// <summary>Whether the count that SetDataWithColor showed reached the count needed.</summary>
    public bool m_Enough;

    /// <summary>
    /// Shows num/maxNum as rich text, green when num reaches maxNum and red otherwise: num 3 with
    /// maxNum 5 gives &lt;color=#f7534b&gt;3/5&lt;/color&gt;. The count object is forced on because
    /// SetSimpleData may have hidden it. m_Enough is left unchanged when the id has no config.
    /// </summary>
    public void SetDataWithColor(int id, int num, int maxNum = 1, string red = "#f7534b", string green = "#04ed1a", bool showName = false) {
        cfg.Item.ItemConfig cfg = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(id);
        if (cfg != null) {
            bool isPetSkillBook = cfg.Type == (int) eItemType.IT_PETSKILLBOOK;
            SetSimpleData(cfg.Imagenumber, num, false,isPetSkillBook);
            SetQualityBg(cfg.Quality);
            m_Obj_Num.SetActive(true);
            bool isEnough = num >= maxNum;
            m_Enough = isEnough;
            m_Txt_Num.text = isEnough ? string.Format("<color={0}>{1}/{2}</color>", green, num, maxNum) : string.Format("<color={0}>{1}/{2}</color>", red, num, maxNum);
            if (showName) {
                m_Txt_Name.gameObject.SetActive(true);
                m_Txt_Name.text = isEnough ? "<color="+green+">"+cfg.Secretname+"</color>" : "<color="+red+">"+cfg.Secretname+ "</color>";
            }
        }
        else {
            SetEmpty();
        }
    }

    /// <summary>
    /// With id -1, the number is shortened by integer division: 25000 gives 2万, 250000000 gives 2亿,
    /// 9999 stays 9999, and 0 is blank. For PROTO_CURRENCY_MINUTE, num is divided by 60, so 125
    /// shows 2分; any other id leaves the text empty.
    /// </summary>
    public void SetCurrenyData(string name, int num, int id = -1) {
        SetEmpty();
        m_Img_Icon.enabled = true;
        m_Img_Icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/commoniconresource/{name}.png").SetNativeSize(true);
        string acronym = "";

        if (id == -1) {
            if (num == 0) {
                acronym = "";
            }
            else if (num >= 10000 && num < 100000000) {
                acronym = (num / 10000).ToString() + "万";
            }
            else if (num >= 100000000) {
                acronym = (num / 100000000).ToString() + "亿";
            }
            else {
                acronym = num.ToString();
            }
        }
        else {
            if (id == (int) PROTO_CURRENCY.PROTO_CURRENCY_MINUTE) {
                acronym = string.Format("{0}分", num / 60);
            }
        }

        m_Txt_Num.text = acronym;
        m_Obj_Num.SetActive(true);
        SetQualityBg(0);
    }

    /// <summary>
    /// Uses the same shortening as SetCurrenyData's default path, with the image taken from another
    /// folder.
    /// </summary>
    public void SetEXPData(string name, int num) {
        SetEmpty();
        m_Img_Icon.enabled = true;
        m_Img_Icon.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/Common_Moli/{0}.png", name)).SetNativeSize(true);
        string acronym = "";

        if (num == 0) {
            acronym = "";
        }
        else if (num >= 10000 && num < 100000000) {
            acronym = (num / 10000).ToString() + "万";
        }
        else if (num >= 100000000) {
            acronym = (num / 100000000).ToString() + "亿";
        }
        else {
            acronym = num.ToString();
        }

        m_Txt_Num.text = acronym;
        m_Obj_Num.SetActive(true);
        SetQualityBg(0);
    }

    /// <summary>
    /// With isAcronym false, the full number is printed, including 0.
    /// </summary>
    public void SetCurrencyData(PROTO_CURRENCY type, int num, bool isAcronym = true) {
        SetEmpty();
        m_Img_Icon.enabled = true;
        string resName = Manager<RoleManager>.Instance.GetCurrenyRes(type);
        
        
        m_Img_Icon.LoadSpriteFromProject(resName).SetNativeSize(true);
        
        
        if (isAcronym) {
            string acronym = "";
            if (num == 0) {
                acronym = "";
            }
            else if (num >= 10000 && num < 100000000) {
                acronym = (num / 10000).ToString() + "万";
            }
            else if (num >= 100000000) {
                acronym = (num / 100000000).ToString() + "亿";
            }
            else {
                acronym = num.ToString();
            }

            m_Txt_Num.text = acronym;
        }
        else {
            m_Txt_Num.text = num.ToString();
        }

        m_Obj_Num.SetActive(true);
        SetQualityBg(0);
    }

    /// <summary>
    /// Shows the icon only, with the count hidden.
    /// </summary>
    public void SetCurrencyData(PROTO_CURRENCY type) {
        SetEmpty();
        m_Img_Icon.enabled = true;
        string resName = Manager<RoleManager>.Instance.GetCurrenyRes(type);
        m_Img_Icon.LoadSpriteFromProject(resName).SetNativeSize(true);
        m_Obj_Num.gameObject.SetActive(false);
        SetQualityBg(0);
    }

    public void SetSelected(bool selected) {
        m_Obj_GouXuan.SetActive(selected);
    }

    private void SetItemQuality() {
    }

    /// <summary>
    /// Maps quality to a background sprite path. 0 and 999 share one sprite, and any unlisted
    /// value, including SetEmpty's -1, takes the default. m_Bg comes from OnInit.
    /// </summary>
    public void SetQualityBg(int quality) {
        if (!m_isSetQuality) {
            return;
        }

        string icon = "";
        switch (quality) {
            case 0:
                icon = "assets/res/art/ui/atlastex/CommonResource/dj_d_pt.png";
                break;
            case 1:
                icon = "assets/res/art/ui/atlastex/CommonResource/tb_d_yin.png";
                break;
            case 2:
                icon = "assets/res/art/ui/atlastex/CommonResource/dj_d_jin.png";
                break;
            case 3:
                icon = "assets/res/art/ui/atlastex/CommonResource/tb_d_cheng.png";
                break;
            case 999:
                icon = "assets/res/art/ui/atlastex/CommonResource/dj_d_pt.png";
                break;
            case -2: //钻石眼睛
                icon = "assets/res/art/ui/atlastex/CommonResource/zb_icon_db.png";
                break;
            default:
                icon = "assets/res/art/ui/atlastex/CommonResource/tb_d_wu.png";
                break;
        }

        m_Bg.LoadSpriteFromProject(icon);
    }

    /// <summary>
    /// Prefab this class binds to; GetResPath returns it.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_item.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_Add;
    public GameObject m_Obj_Info;
    public GameObject m_Obj_Locker;
    public Image m_Img_Durability;
    public Image m_Img_Icon;
    public GameObject m_Obj_PrayIcon;
    public Image m_Img_Head;
    public Image m_Img_Label;
    public TMPro.TextMeshProUGUI m_Txt_Label;
    public GameObject m_Obj_Appraisal;
    public GameObject m_Obj_Num;
    public TMPro.TextMeshProUGUI m_Txt_Num;
    public GameObject m_Obj_Use;
    public TMPro.TextMeshProUGUI m_Txt_Durability;
    public GameObject m_Obj_GouXuan;
    public GameObject m_Obj_LockStatus;
    public GameObject m_Obj_Select;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Dot;
    public CustomButton m_Btn_Detial;
    public Slider m_Sld_LongPress;

    private System.Action<Com_Item> m_longPressAction;
    private Tween m_Tw = null;

    /// <summary>
    /// Registers the callback for a completed long press. Without one, long presses and pointer-ups
    /// are ignored.
    /// </summary>
    public void SetLongPressListener(System.Action<Com_Item> callBack) {
        m_longPressAction = callBack;
    }

    /// <summary>
    /// Ignored while a press is already running or when the slot shows neither icon. A 0.4 second
    /// tween fills the slider from 0 to 1; on completion it calls the listener and clears m_Tw so
    /// the next press can start.
    /// </summary>
    void OnLongPressHeadCallback(CustomButton btn) {
        if (m_longPressAction == null || m_Tw != null || (!m_Img_Icon.enabled && !m_Obj_PrayIcon.activeSelf)) {
            return;
        }

        float value = 0;
        m_Sld_LongPress.gameObject.SetActive(true);
        m_Tw = DOTween.To(() => value, x => value = x, 1, 0.4f)
            .OnUpdate(() => {
                m_Sld_LongPress.value = value;
            }).OnComplete(() => {
                if (m_longPressAction != null) {
                    m_longPressAction(this);
                }

                m_Tw = null;
            });
    }

    /// <summary>
    /// Kill(false) stops the tween without completing it, so releasing before 0.4 seconds cancels
    /// the callback. The slider is then hidden and reset.
    /// </summary>
    private void OnPointerUpCallback(CustomButton btn) {
        if (m_longPressAction == null) {
            return;
        }

        m_Tw?.Kill(false);
        m_Tw = null;

        m_Sld_LongPress.gameObject.SetActive(false);
        m_Sld_LongPress.value = 0f;
    }

    /// <summary>
    /// The id is a pet config key; if no config matches, the head image keeps its old sprite.
    /// </summary>
    private void SetPrayItemData(int petId) {
        m_Img_Icon.enabled = false;
        m_Obj_PrayIcon.gameObject.SetActive(true);

        cfg.Pet.EnemyCommBaseConfig petConfig = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(petId);
        if (petConfig != null) {
            Manager<ResourceManagerHotfix>.Instance.SetPetHeadIcon(m_Img_Head, (uint) petConfig.ETIMGNUMBER);
        }
    }

    /// <summary>
    /// Reads components on the collector root, so it must run after collector is assigned. m_Bg is
    /// taken from the root Image only when it is not already set.
    /// </summary>
    private void OnInit() {
        Button = this.collector.gameObject.GetComponent<PointerClickListener>();
        m_Button = collector.gameObject.GetComponent<CustomButton>();
        if (m_Button != null) {
            m_Button.onClick.AddListener(onClickCallback);
            m_Button.SetLongPressListener(OnLongPressHeadCallback);
            m_Button.SetPointerUpListener(OnPointerUpCallback);
        }

        if (m_Bg == null) {
            m_Bg = this.collector.gameObject.GetComponent<Image>();
        }
    }

    /// <summary>
    /// Stops any running long-press tween and detaches the click handler before the references are
    /// dropped.
    /// </summary>
    private void OnClear() {
        m_Tw?.Kill(false);
        m_Tw = null;

        if (m_Button != null) {
            m_Button.onClick.RemoveListener(onClickCallback);
        }

        Button = null;
        collector = null;
        m_Bg = null;
    }

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector proxy = collectorObj.GetComponent<ReferenceCollector>();
        if (proxy != null) {
            InitGeneralObjects(proxy);
        }
    }

    /// <summary>
    /// ReferenceMap indices must match the prefab's order; an entry of the wrong type becomes null
    /// through as. OnInit runs last because it reads collector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Obj_Add = objs[0] as GameObject;
        m_Obj_Info = objs[1] as GameObject;
        m_Obj_Locker = objs[2] as GameObject;
        m_Img_Durability = objs[3] as Image;
        m_Img_Icon = objs[4] as Image;
        m_Obj_PrayIcon = objs[5] as GameObject;
        m_Img_Head = objs[6] as Image;
        m_Img_Label = objs[7] as Image;
        m_Txt_Label = objs[8] as TMPro.TextMeshProUGUI;
        m_Obj_Appraisal = objs[9] as GameObject;
        m_Obj_Num = objs[10] as GameObject;
        m_Txt_Num = objs[11] as TMPro.TextMeshProUGUI;
        m_Obj_Use = objs[12] as GameObject;
        m_Txt_Durability = objs[13] as TMPro.TextMeshProUGUI;
        m_Obj_GouXuan = objs[14] as GameObject;
        m_Obj_LockStatus = objs[15] as GameObject;
        m_Obj_Select = objs[16] as GameObject;
        m_Txt_Name = objs[17] as TMPro.TextMeshProUGUI;
        m_Obj_Dot = objs[18] as GameObject;
        m_Btn_Detial = objs[19] as CustomButton;
        m_Sld_LongPress = objs[20] as Slider;
        OnInit();
    }

    /// <summary>
    /// OnClear runs first because it still needs m_Button and m_Tw.
    /// </summary>
    public void ClearGeneralObjects() {
        OnClear();
        collector = null;
        m_Obj_Add = null;
        m_Obj_Info = null;
        m_Obj_Locker = null;
        m_Img_Durability = null;
        m_Img_Icon = null;
        m_Obj_PrayIcon = null;
        m_Img_Head = null;
        m_Img_Label = null;
        m_Txt_Label = null;
        m_Obj_Appraisal = null;
        m_Obj_Num = null;
        m_Txt_Num = null;
        m_Obj_Use = null;
        m_Txt_Durability = null;
        m_Obj_GouXuan = null;
        m_Obj_LockStatus = null;
        m_Obj_Select = null;
        m_Txt_Name = null;
        m_Obj_Dot = null;
        m_Btn_Detial = null;
        m_Sld_LongPress = null;
    }
}
