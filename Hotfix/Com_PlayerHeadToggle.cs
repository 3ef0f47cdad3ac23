/*
 * Drives a selectable player entry: a nested Com_PlayerHead portrait, two name labels (plain and
 * selected), a level label, a highlight, a status marker and a red dot. Data comes in either as a
 * mercenary message through SetData or through write-only properties, and each one writes straight
 * to the widgets. InitGeneralObjects builds the nested head from slot 1 of the collector.
 * ClearGeneralObjects tears the nested head down before dropping it.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_PlayerHeadToggle : IUIGeneral
{
    public CustomToggle Toggle;

    /// <summary>
    /// Public string with no use in this class.
    /// </summary>
    public string m_PublicString;
    
    private PlayerData m_info;
    
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_playerheadtoggle.prefab";
    
    public ReferenceCollector                    collector;
    public UnityEngine.UI.Image                        m_Img_HighLightImg;
    public Com_PlayerHead                       m_Com_PlayerHead;
    public TMPro.TextMeshProUGUI                       m_Txt_PlayerName;
    public TMPro.TextMeshProUGUI                       m_Txt_PlayerNameSelect;
    public TMPro.TextMeshProUGUI                       m_Txt_level;
    public UnityEngine.UI.Image                        m_Img_Status;
    public UnityEngine.UI.Image                        m_Img_RedDot;

    /// <summary>
    /// Writes the level twice: with a level suffix on this entry's label, and as a bare number on
    /// the nested head's label. Icon ids are shifted down by 2 before SetHead, so an Icon of 10
    /// asks for head 10 - 2 = 8.
    /// </summary>
    public void SetData(Proto_MercenaryHeadInfo info)
    {
        m_Txt_level.text = info.Level.ToString() + "级";
        m_Txt_PlayerName.text = info.Name;
        m_Txt_PlayerNameSelect.text = info.Name;
        // The status marker shows only when Status equals 1.
        this.m_Img_Status.gameObject.SetActive(info.Status == 1);
        this.m_Com_PlayerHead.m_Txt_Level.text = info.Level.ToString();
        this.m_Com_PlayerHead.SetHead(info.Icon - 2);
    }
    
    public int Level
    {
        set
        {
            m_Txt_level.text = value.ToString() + "级";
        }
    }

    
    public string Frame
    {
        set
        {
            // An empty string hides the frame; any other value loads it from the moli_headbox
            // atlas and enables it.
            if (value != "")
            {
                this.m_Com_PlayerHead.m_Img_Box.LoadSpriteFromProject($"assets/res/art/ui/atlastex/moli_headbox/{value}.png" );
                this.m_Com_PlayerHead.m_Img_Box.enabled = true;
            }
            else
            {
                this.m_Com_PlayerHead.m_Img_Box.enabled = false;
            }
        }
    }

    public PlayerData Info
    {
        set
        {
            m_info = value;
            // Loads the icon directly with avatarID - 2. This skips SetHead, so its range shift,
            // its sign check and its HeadId update do not happen here.
            Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(this.m_Com_PlayerHead.m_Img_Icon, (uint)(value.avatarID - 2));
            // Writes the bare number here, unlike the Level setter, which adds the suffix.
            m_Txt_level.text = value.level.ToString();
        }
        get => m_info;
    }
    
    public string PlayerName
    {
        set
        {
            m_Txt_PlayerName.text = value;
            m_Txt_PlayerNameSelect.text = value;
        }
    }

    public bool HighLightImg
    {
        set
        {
            m_Img_HighLightImg.gameObject.SetActive(value);
        }
    }

    public bool Status
    {
        set
        {
            m_Img_Status.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Exactly one of the two name labels is active: the selected style while on, the plain style
    /// while off.
    /// </summary>
    public void SetOnClickToggle(bool ison)
    {
        m_Txt_PlayerName.gameObject.SetActive(!ison);
        m_Txt_PlayerNameSelect.gameObject.SetActive(ison);
    }


    private void OnInit()
    {
        // The toggle sits on the prefab root, which is the object holding the collector.
        this.Toggle = collector.gameObject.GetComponent<CustomToggle>();
    }

    private void OnClear()
    {
        Toggle = null;
        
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
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_Img_HighLightImg = objs[0] as UnityEngine.UI.Image;
        // Slot 1 holds the nested portrait prefab, which gets its own Com_PlayerHead bound to it.
        this.m_Com_PlayerHead = new Com_PlayerHead();
        this.m_Com_PlayerHead.InitGeneralObjects(objs[1] as ExportUI);
        this.m_Txt_PlayerName = objs[2] as TMPro.TextMeshProUGUI;
        this.m_Txt_PlayerNameSelect = objs[3] as TMPro.TextMeshProUGUI;
        this.m_Txt_level = objs[4] as TMPro.TextMeshProUGUI;
        this.m_Img_Status = objs[5] as UnityEngine.UI.Image;
        this.m_Img_RedDot = objs[6] as UnityEngine.UI.Image;
        OnInit();
    }
    
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_HighLightImg = null;
        // The nested head is cleared first, so its own widget references are released before it is
        // dropped.
        this.m_Com_PlayerHead.ClearGeneralObjects();
        this.m_Com_PlayerHead = null;
        this.m_Txt_PlayerName = null;
        this.m_Txt_PlayerNameSelect = null;
        this.m_Txt_level = null;
        this.m_Img_Status = null;
        this.m_Img_RedDot = null;
    }
}
