/*
 * Drives a badge that shows a reset count, colored by tier, from either a pet record or a random
 * count. SetData and SetRandomData each record which source was set last. The click tip reports
 * the count for that source. OnInit adds the click listener on the root Button, and OnClear
 * removes every listener from that button.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RefinementNumIcon : IUIGeneral
{
    /// <summary>
    /// m_Count holds the last pet reset count, and m_RandomCount holds the last random count;
    /// m_isRandom picks which one the tip reports.
    /// </summary>
    private int m_Count;
    private int m_RandomCount;

    private bool m_isRandom;
    
        public const string RESPATH = "assets/res/prefabs/ui/common/com_refinementnumicon.prefab";
        
        public ReferenceCollector                    collector;
        public UnityEngine.UI.Image                        m_Img_Orange;
        public UnityEngine.UI.Image                        m_Img_Purple;
        public UnityEngine.UI.Image                        m_Img_Blue;
        public TMPro.TextMeshProUGUI                       m_Txt_Value;

        private void OnClick()
        {
            if (m_isRandom)
            {
                Manager<NotifyManager>.Instance.Tip($"当前洗随机档{m_RandomCount}次");
                return;
            }
            Manager<NotifyManager>.Instance.Tip($"当前洗档{m_Count}次");
        }
        
        public void SetData(Proto_PetInfo info)
        {
            m_isRandom = false;
            var petResetTime = info.PetResetTime;
            m_Count = info.PetResetTime;
            // Exactly one tier image is shown: 400 and up is orange, 200 to 399 is purple, and
            // below 200 is blue. For example, 250 shows only purple.
            m_Img_Orange.gameObject.SetActive(petResetTime >= 400);
            m_Img_Purple.gameObject.SetActive(petResetTime >= 200 && petResetTime < 400);
            m_Img_Blue.gameObject.SetActive(petResetTime < 200);
            m_Txt_Value.text = petResetTime.ToString();

        }

        public void SetRandomData(int count)
        {
            m_isRandom = true;
            m_RandomCount = count;
            // Same tier bounds as SetData, applied to the random count.
            m_Img_Orange.gameObject.SetActive(count >= 400);
            m_Img_Purple.gameObject.SetActive(count >= 200 && count < 400);
            m_Img_Blue.gameObject.SetActive(count < 200);
            m_Txt_Value.text = count.ToString();
        }
        private void OnInit()
        {
            var button = this.collector.gameObject.GetComponent<Button>();
            button.onClick.AddListener(this.OnClick);
        }
    
        private void OnClear()
        {
            var button = this.collector.gameObject.GetComponent<Button>();
            // Removes every listener on the root button, not just the one added in OnInit. It runs
            // before collector is nulled, because it reads the button through collector.
            button.onClick.RemoveAllListeners();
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
            this.m_Img_Orange = objs[0] as UnityEngine.UI.Image;
            this.m_Img_Purple = objs[1] as UnityEngine.UI.Image;
            this.m_Img_Blue = objs[2] as UnityEngine.UI.Image;
            this.m_Txt_Value = objs[3] as TMPro.TextMeshProUGUI;
            OnInit();
        }
        
        public void ClearGeneralObjects()
        {
            OnClear();
            this.collector = null;
            this.m_Img_Orange = null;
            this.m_Img_Purple = null;
            this.m_Img_Blue = null;
            this.m_Txt_Value = null;
        }
}
