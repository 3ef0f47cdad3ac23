/*
 * Wraps a Com_PlayerHead portrait with a secondary badge that marks team members in multi-player
 * mode. Each SetData overload works out PlayerType from the team manager and the main player's
 * uid, shows or hides the badge, and then passes the record on to the nested head. A null record
 * hides the whole widget. The click button is borrowed from the nested head, so that head must be
 * built before OnInit runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using DG.Tweening;
using TMPro;

public class Com_PlayerMulit : IUIGeneral
{
    
    /// <summary>
    /// 0 means not in a multi-player team, 1 means the main player in one, and 2 means another
    /// member of it.
    /// </summary>
    public int PlayerType;
    
    public CustomButton Button;
    
        public const string RESPATH = "assets/res/prefabs/ui/common/old/com_playermulit.prefab";
        
        public ReferenceCollector                    collector;
        public Com_PlayerHead                       m_Com_PlayerHead;
        public UnityEngine.UI.Image                        m_Img_Secondary;

    /// <summary>
    /// Same rules as the message overload below, but the badge sprites come from the petresource
    /// atlas (play_zhu and play_fu).
    /// </summary>
    public void SetData(PlayerData info)
    {
        if (info != null)
        {
            if (Manager<TeamManager>.Instance.IsMulti(info.Uid))
            {
                if (info.Uid == PlayerDataHolder.MainPlayerUid)
                {
                    PlayerType = 1;
                }
                else
                {
                    PlayerType = 2;
                }
            }
            else
            {
                PlayerType = 0;
            }

            if (PlayerType > 0)
            {
                // The main player gets one badge sprite and every other multi member gets the
                // other one.
                string url = info.Uid == PlayerDataHolder.MainPlayerUid ? "play_zhu" : "play_fu";
                this.m_Img_Secondary.LoadSpriteFromProject(
                    $"assets/res/art/ui/atlastex/petresource/{url}.png");
                m_Img_Secondary.gameObject.SetActive(true);
            }
            else
            {
                m_Img_Secondary.gameObject.SetActive(false);
            }
            
            this.m_Com_PlayerHead.SetData(info);
            SetVisible(true);
        }
        else
        {
            SetVisible(false);
        }
       
    }
    
    public void SetData(Proto_PlayerInfo info)
    {
        if (info != null)
        {
            if (Manager<TeamManager>.Instance.IsMulti(info.Uid))
            {
                if (info.Uid == PlayerDataHolder.MainPlayerUid)
                {
                    PlayerType = 1;
                }
                else
                {
                    PlayerType = 2;
                }
            }
            else
            {
                PlayerType = 0;
            }

            if (PlayerType > 0)
            {
                    
                // This overload loads its badge sprites from the common_moli atlas (icon_zhu and
                // icon_fu).
                string url = info.Uid == PlayerDataHolder.MainPlayerUid ? "icon_zhu" : "icon_fu";
                this.m_Img_Secondary.LoadSpriteFromProject(
                    $"assets/res/art/ui/atlastex/common_moli/{url}.png");
                this.m_Img_Secondary.gameObject.SetActive(true);
            }
            else
            {
                this.m_Img_Secondary.gameObject.SetActive(false);
            }
            
            this.m_Com_PlayerHead.SetData(info);
            SetVisible(true);
        }
        else
        {
            SetVisible(false);
        }
    }

    public void SetVisible(bool flg)
        {
            this.collector.gameObject.SetActive(flg);
        }
    
        private void OnInit()
        {
            // Reuses the nested head's button, which is why the head is built in
            // InitGeneralObjects before this call.
            this.Button = m_Com_PlayerHead.button;
        }
    
        private void OnClear()
        {
            this.Button = null;
            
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
            // Slot 0 holds the nested portrait prefab, and slot 1 holds the badge image.
            this.m_Com_PlayerHead = new Com_PlayerHead();
            this.m_Com_PlayerHead.InitGeneralObjects(objs[0] as ExportUI);
            this.m_Img_Secondary = objs[1] as UnityEngine.UI.Image;
            OnInit();
        }
        
        public void ClearGeneralObjects()
        {
            OnClear();
            this.collector = null;
            this.m_Com_PlayerHead.ClearGeneralObjects();
            this.m_Com_PlayerHead = null;
            this.m_Img_Secondary = null;
        }
}
