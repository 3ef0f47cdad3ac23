/*
 * Drives one leaderboard row: a rank cell plus three text fields, the root button and a separate
 * detail button. SetEffectByRanking picks between a rank picture and a rank number. The write-only
 * properties fill the other text fields. Widgets bind from the collector in a fixed slot order.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RankListPrefab : IUIGeneral
{
    
    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_ranklistprefab.prefab";
    
    public ReferenceCollector                    collector;
    public UnityEngine.UI.Image                        m_Img_RankingImage;
    public TMPro.TextMeshProUGUI                       m_Txt_OneText;
    public TMPro.TextMeshProUGUI                       m_Txt_TwoText;
    public TMPro.TextMeshProUGUI                       m_Txt_ThreeText;
    public TMPro.TextMeshProUGUI                       m_Txt_FourText;
    public CustomButton                                m_Btn_Detial;
    
    public CustomButton    Button;
    
    /// <summary>
    /// Name goes to the second text field; CustonText1 and CustonText2 go to the third and fourth.
    /// </summary>
    public string Name
    {
        set
        {
            m_Txt_TwoText.text = value;
        }
    }

    /// <summary>
    /// Any index of 3 or less, including 0 or a negative number, shows the picture and hides the
    /// number text. For example, 2 loads rank_2 at native size, while 7 hides the picture and shows
    /// "7".
    /// </summary>
    public void SetEffectByRanking(int index)
    {
        m_Img_RankingImage.gameObject.SetActive(index <= 3);
        m_Txt_OneText.gameObject.SetActive(index > 3);
        if (index <= 3)
        {
            m_Img_RankingImage.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/rank_{index}.png").SetNativeSize();
        }
        else
        {
            m_Txt_OneText.text = index.ToString();
        }
    }

    public string CustonText1
    {
        set
        {
            m_Txt_ThreeText.text = value;
        }
    }

    public string CustonText2
    {
        set
        {
            m_Txt_FourText.text = value;
        }
    }
    private void OnInit()
    {
        // Button is the row's root button; m_Btn_Detial, from slot 5, is a different button.
        Button = collector.gameObject.GetComponent<CustomButton>();
    }

    private void OnClear()
    {
        Button = null;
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
        this.m_Img_RankingImage = objs[0] as UnityEngine.UI.Image;
        this.m_Txt_OneText = objs[1] as TMPro.TextMeshProUGUI;
        this.m_Txt_TwoText = objs[2] as TMPro.TextMeshProUGUI;
        this.m_Txt_ThreeText = objs[3] as TMPro.TextMeshProUGUI;
        this.m_Txt_FourText = objs[4] as TMPro.TextMeshProUGUI;
        this.m_Btn_Detial = objs[5] as CustomButton;
        OnInit();
    }
    
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_RankingImage = null;
        this.m_Txt_OneText = null;
        this.m_Txt_TwoText = null;
        this.m_Txt_ThreeText = null;
        this.m_Txt_FourText = null;
        this.m_Btn_Detial = null;
    }
}
