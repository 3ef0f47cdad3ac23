/*
 * Drives an attribute progress bar built from four references that are bound by position from a
 * ReferenceCollector. SetData writes the now/total text and fills the star image from the gap
 * between the two values. SetReform picks either normal or purple sprites and text color and shows
 * an optional bonus label. OnInit and OnClear are empty, so binding and clearing only set and null
 * the fields.
 */
using System;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_AttributeBar : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/common/com_attributebar.prefab";
	
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Value;
	public TextMeshProUGUI m_Txt_gaizao;
	public Image m_Img_Value;
	public Image m_Img_star;
	
	/// <summary>
	/// 设置属性进度条
	/// </summary>
	public void SetData(int now, int total, int nowstat, int maxbase, int initStar, bool isShowStar = false)
	{
		// The fill moves one fifth per point of gap: now 3 and total 5 give (5-2)/5 = 0.6. A gap
		// of 5 or more gives zero or a negative value, which Image.fillAmount clamps to 0.
		m_Img_star.fillAmount = (5 - (total - now)) / 5f;

		m_Txt_Value.text = now.ToString() + "/" + total.ToString();
	}

	public void SetReform(int value1, int value2)
	{
		StringBuilder builder = new StringBuilder();

		// A value1 of 5 becomes "(+5)", -3 becomes "(-3)", and 0 adds nothing.
		if (value1 != 0)
		{
			if (value1 > 0)
				builder.Append($"(+{value1})");
			else
				builder.Append($"({value1})");
		}

		// A positive value2 switches both images to the alternate sprites, appends a purple
		// +value2 tag and tints the value text the same purple; zero or a negative value restores
		// the default sprites and the orange-brown text.
		if (value2 > 0)
		{
			SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Value, "assets/res/art/ui/atlastex/PetResource/dang_bianyi.png", null, false, true);
			SpriteLoaderExtension.LoadSpriteFromProject(m_Img_star, "assets/res/art/ui/atlastex/PetResource/dang_bianyi_dian.png", null, false, true);
			builder.Append($" <color=#9347CC>+{value2}</color>");
			m_Txt_Value.color = new Color32(147, 71, 204, 255);
		}
		else
		{
			SpriteLoaderExtension.LoadSpriteFromProject(m_Img_Value, "assets/res/art/ui/atlastex/PetResource/dang.png", null, false, true);
			SpriteLoaderExtension.LoadSpriteFromProject(m_Img_star, "assets/res/art/ui/atlastex/PetResource/dang_dian.png", null, false, true);
			m_Txt_Value.color = new Color32(189, 109, 6, 255);
		}

		// The label is hidden when neither part produced text, for example when value1 and value2
		// are both 0.
		if (builder.Length > 0)
		{
			m_Txt_gaizao.text = builder.ToString();
			m_Txt_gaizao.gameObject.SetActive(true);
		}
		else
		{
			m_Txt_gaizao.gameObject.SetActive(false);
		}
	}
	
	private void OnInit()
    {
	}
    private void OnClear()
    {
    }
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] sarr = collector.ReferenceMap;
        m_Txt_Value = sarr[0] as TextMeshProUGUI;
        m_Txt_gaizao = sarr[1] as TextMeshProUGUI;
        m_Img_Value = sarr[2] as Image;
        m_Img_star = sarr[3] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        m_Txt_Value = null;
        m_Txt_gaizao = null;
        m_Img_Value = null;
        m_Img_star = null;
}
    
}
