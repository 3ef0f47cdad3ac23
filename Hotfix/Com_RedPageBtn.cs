/*
 * Drives a page tab button with a highlight, a locked marker and two name labels holding the same
 * text, one for the selected style and one for the unselected style. SetItemSelected switches
 * which label is shown. ItemIndex is a slot the caller uses to tell tabs apart. The button comes
 * from the prefab root once the collector is bound.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;

public class Com_RedPageBtn : IUIGeneral
{

    public CustomButton m_Button;

    /// <summary>
    /// Starts at -1 until a caller assigns an index.
    /// </summary>
    private int m_ItemIndex = -1;
    public int ItemIndex
    {
        get { return m_ItemIndex; }
        set { m_ItemIndex = value; }
    }
    
        public const string RESPATH = "assets/res/prefabs/ui/common/old/com_redpagebtn.prefab";
        
        public ReferenceCollector                    collector;
        public UnityEngine.UI.Image                        m_Img_highlight;
        public TMPro.TextMeshProUGUI                       m_Txt_Name;
        public TMPro.TextMeshProUGUI                       m_Txt_UnName;

        public UnityEngine.GameObject m_Obj_Lock;
    
        /// <summary>
        /// Both labels get the same text, so switching selection never shows stale text.
        /// </summary>
        public void SetName(string name)
        {
            m_Txt_Name.text = name;
            m_Txt_UnName.text = name;
        }
        
        public void SetLock(bool lockState)
        {
            m_Obj_Lock.SetActive(lockState);
        }
    
        /// <summary>
        /// The highlight is optional and skipped when its slot is empty. Exactly one of the two
        /// labels is active at any time.
        /// </summary>
        public void SetItemSelected(bool isSelected)
        {
            if (m_Img_highlight != null)
            {
                m_Img_highlight.gameObject.SetActive(isSelected);
            }
    
            m_Txt_Name.gameObject.SetActive(isSelected);
            m_Txt_UnName.gameObject.SetActive(!isSelected);
    
        }
        
        private void OnInit()
        {
            this.m_Button = collector.gameObject.GetComponent<CustomButton>();
        }
    
        private void OnClear()
        {
            m_Button = null;
            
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
            this.m_Img_highlight = objs[0] as UnityEngine.UI.Image;
            this.m_Txt_Name = objs[1] as TMPro.TextMeshProUGUI;
            this.m_Txt_UnName = objs[2] as TMPro.TextMeshProUGUI;
            this.m_Obj_Lock = objs[3] as UnityEngine.GameObject;
            OnInit();
        }
        
        public void ClearGeneralObjects()
        {
            OnClear();
            this.collector = null;
            this.m_Img_highlight = null;
            this.m_Txt_Name = null;
            this.m_Txt_UnName = null;
            this.m_Obj_Lock = null;
        }
}
