/*
 * Drives one shared player-portrait widget: a head icon, a frame with its background image, a
 * level label, a name label and a VIP marker. Each SetData overload turns a different kind of
 * player or entity record into an icon id and a frame id plus level, then hands them to SetHead
 * and SetBox. Those two methods do all the sprite loading and decide which images stay enabled.
 * InitGeneralObjects must run before any setter, because every widget field is filled from the
 * prefab's ReferenceCollector; ClearGeneralObjects drops all those references again.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using DG.Tweening;
using TMPro;
using UnityEngine.EventSystems;

public class Com_PlayerHead : IUIGeneral
{
    public CustomButton button;
    
    public int HeadId;
    
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_playerhead.prefab";
    
    public ReferenceCollector                    collector;
    public UnityEngine.UI.Image                        m_Img_bg;
    public UnityEngine.UI.Image                        m_Img_Icon;
    public UnityEngine.UI.Image                        m_Img_Box;
    public UnityEngine.GameObject                      m_Obj_Select;
    public UnityEngine.GameObject                      m_Obj_Level;
    public TMPro.TextMeshProUGUI                       m_Txt_Level;
    public TMPro.TextMeshProUGUI                       m_Txt_Name;
    public UnityEngine.GameObject                      m_Obj_Vip;

    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// Reads the icon through the animation id, and the frame and level from headID and level.
    /// </summary>
    public void SetData(PlayerData info)
    {
        var icon= Manager<RoleManager>.Instance.GetHeadidByAnimId((int)info.animationDataID);
        this.SetHead(icon);
        this.SetBox((int)info.headID, info.level);
    }
    
    public void SetData(Proto_PlayerInfo info)
    {
        var icon= Manager<RoleManager>.Instance.GetHeadidByAnimId((int)info.Grano);
        this.SetHead(icon);
        // A level cached for this uid wins when it is above 0; otherwise the level carried in the
        // message is used.
        int playerLevel = PlayerDataHolder.GetPlayerFromUid(info.Uid).level;

        if (playerLevel > 0)
            this.SetBox(info.HeadFrame, playerLevel);
        else
            this.SetBox(info.HeadFrame, info.Level);
    }
    public void ShowVip(bool show)
    {
        m_Obj_Vip.SetActive(show);
    }
    public void SetData(CharacterData info)
    {
        var icon= Manager<RoleManager>.Instance.GetHeadidByAnimId((int)info.animationDataID);
        this.SetHead(icon);
        this.SetBox((int)info.headFrame, info.level);
        this.m_Txt_Name.text = info.name;
    }
    
    /// <summary>
    /// Only character and bus entities show an avatar. A vendor shows a stall picture, and any
    /// other type blanks the three images. SetBox(0, 0) loads the id-0 background and box and
    /// leaves the level label empty.
    /// </summary>
    public void SetData(MyEntity info)
    {
        if (info.entityType == EntityType.Character)
        {
            var icon= Manager<RoleManager>.Instance.GetHeadidByAnimId((int)info.avatarID);
            this.SetHead(icon);
            this.SetBox(info.headFrame, info.level);
        }
        else if (info.entityType == EntityType.Bus)
        {
            var icon= Manager<RoleManager>.Instance.GetHeadidByAnimId((int)info.avatarID);
            this.SetHead(icon);
            this.SetBox(0, 0);
        }
        else if (info.entityType == EntityType.Vender)
        {
            // A level of exactly 1 picks the first stall picture; every other level picks the
            // second.
            string name = info.level == 1? "btn_stall_1" :"btn_stall_2";
            var path = $"assets/res/art/ui/atlastex/moli_main/{name}.png";
            this.SetHead(path);
            this.SetBox(0, 0);
        }
        else
        {
            this.SetEmpty();
        }
    }

    public void SetHead(int icon)
    {
        // HeadId keeps the value as passed in, before the range shift below.
        this.HeadId = icon;
        // Ids from 104998 to 105421 are moved down by 5000 before loading. For example, 105000
        // loads icon 100000.
        if(icon >= 104998 && icon <= 105421)
        {
            icon -= 5000;
        }

        // Zero or a negative id hides the icon and returns without touching its sprite.
        if (icon <= 0)
        {
            this.m_Img_Icon.enabled = false;
            return;
        }
        
        // Clears whatever sprite the loader last put on the icon before the new head icon is
        // requested.
        SpriteLoader.Get(this.m_Img_Icon.gameObject).SetToNull();
        Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(this.m_Img_Icon, (uint)icon);
        this.m_Img_Icon.enabled = true;
    }

    /// <summary>
    /// Level 0 hides the level number and loads box "headbox_0{icon}"; any other level shows the
    /// number and loads "headbox_{icon}". For example, icon 3 at level 0 loads headbox_03, and icon
    /// 3 at level 12 loads headbox_3 and shows "12".
    /// </summary>
    public void SetBox(int icon, int level)
    {
        
        this.m_Img_bg.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/headbg_{icon}.png");
        if (level == 0)
        {
            this.m_Txt_Level.text = "";
            this.m_Img_Box.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/headbox_0{icon}.png");
        }
        else
        {
            this.m_Txt_Level.text = level.ToString();
            this.m_Img_Box.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/headbox_{icon}.png");
        }

        // The box and background are shown or hidden together, based only on whether the box
        // sprite is set after its load call.
        if (this.m_Img_Box.sprite != null)
        {
            this.m_Img_Box.enabled = true;
            this.m_Img_bg.enabled = true;
        }
        else
        {
            this.m_Img_Box.enabled = false;
            this.m_Img_bg.enabled = false;
        }
        // Forces the frame to 88x88 and activates it on every call, whatever sprite it ended up
        // with.
        this.m_Img_Box.rectTransform.sizeDelta = new Vector2(88, 88);
        this.m_Img_Box.gameObject.SetActive(true);
    }

    public void SetBox(string url)
    {
        this.m_Img_Box.enabled = true;
        this.m_Img_Box.LoadSpriteFromProject(url);

        if (this.m_Img_Box.sprite != null)
        {
            this.m_Img_Box.enabled = true;
            this.m_Img_bg.enabled = true;
        }
        else
        {
            this.m_Img_Box.enabled = false;
            this.m_Img_bg.enabled = false;
        }
    }
    
    public void SetHead(string url)
    {
        this.m_Img_Icon.LoadSpriteFromProject(url);
        if (this.m_Img_Icon.sprite == null)
        {
            this.m_Img_Icon.enabled = false;
            return;
        }

        this.m_Img_Icon.enabled = true;
    }

    /// <summary>
    /// Hides only the three images; the level and name text keep their last values.
    /// </summary>
    public void SetEmpty()
    {
        this.m_Img_bg.enabled = false;
        this.m_Img_Icon.enabled = false;
        this.m_Img_Box.enabled = false;
    }
    
    private void OnInit()
    {
        // The button sits on the prefab root, which is the object holding the collector.
        this.button = collector.gameObject.GetComponent<CustomButton>();
    }

    private void OnClear()
    {
        button = null;
        
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, which leaves every widget field
    /// unset.
    /// </summary>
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
        // Slots 0 to 7 of ReferenceMap must be in exactly this order in the prefab; a wrong type
        // in a slot turns into null through the as cast.
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_Img_bg = objs[0] as UnityEngine.UI.Image;
        this.m_Img_Icon = objs[1] as UnityEngine.UI.Image;
        this.m_Img_Box = objs[2] as UnityEngine.UI.Image;
        this.m_Obj_Select = objs[3] as UnityEngine.GameObject;
        this.m_Obj_Level = objs[4] as UnityEngine.GameObject;
        this.m_Txt_Level = objs[5] as TMPro.TextMeshProUGUI;
        this.m_Txt_Name = objs[6] as TMPro.TextMeshProUGUI;
        this.m_Obj_Vip = objs[7] as UnityEngine.GameObject;
        OnInit();
    }
    
    public void ClearGeneralObjects()
    {
        // Runs before collector is nulled, while the teardown can still reach the root object.
        OnClear();
        this.collector = null;
        this.m_Img_bg = null;
        this.m_Img_Icon = null;
        this.m_Img_Box = null;
        this.m_Obj_Select = null;
        this.m_Obj_Level = null;
        this.m_Txt_Level = null;
        this.m_Txt_Name = null;
        this.m_Obj_Vip = null;
    }
}
