/*
 * A popup for picking a count between 1 and SelectNumData.maxItemNum and passing it to a callback.
 * Open stores the data, and OnShow wires the buttons, switches to the input field and calls
 * RefreshUI, which copies the title, texts, default value and callback from that data. The plus
 * and minus buttons (tap or long press), the Max button and the input field's change and end-edit
 * handlers keep the value in range. The keypad path (OnClickNum, OnClickDel, OnCloseKeyBord) edits
 * m_Txt_Num instead. Confirm reads the field that isPC selects, invokes doOnConfirm and closes;
 * OnDestroy drops the callback.
 */
using Moli;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;

public class SelectNumPanel : UIPanel,IUIGeneral
{       
	public const string RESPATH = "assets/res/prefabs/ui/panels/selectnumpanel.prefab";  
    public ReferenceCollector collector;
	public Button m_Btn_Bg;
	public TextMeshProUGUI m_Txt_Title;
	public CustomButton m_Btn_Close;
	public Button m_Btn_Num;
	public TextMeshProUGUI m_Txt_Num;
	public TMP_InputField m_ITxt_Num;
	public CustomButton m_Btn_add;
	public CustomButton m_Btn_Cut;
	public CustomButton m_Btn_Max;
	public TextMeshProUGUI m_Txt_numText;
	public TextMeshProUGUI m_Txt_msg;
	public CustomButton m_Btn_confirm;
	public CustomButton m_Btn_Cancel;

	public Action<int> doOnConfirm;
	private int speedNum;
	private SelectNumData m_Info;
	/// <summary>
	/// Chooses which control holds the value: m_ITxt_Num when true, m_Txt_Num when false. OnShow
	/// sets it to true.
	/// </summary>
	bool isPC = false;  //pc客户端显示数字输入栏，手机端显示数字
	#region 模板方法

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
		var objs = collector.ReferenceMap;
	m_Btn_Bg=objs[0] as Button;
	m_Txt_Title=objs[1] as TextMeshProUGUI;
	m_Btn_Close=objs[2] as CustomButton;
	m_Btn_Num=objs[3] as Button;
	m_Txt_Num=objs[4] as TextMeshProUGUI;
	m_ITxt_Num=objs[5] as TMP_InputField;
	m_Btn_add=objs[6] as CustomButton;
	m_Btn_Cut=objs[7] as CustomButton;
	m_Btn_Max=objs[8] as CustomButton;
	m_Txt_numText=objs[9] as TextMeshProUGUI;
	m_Txt_msg=objs[10] as TextMeshProUGUI;
	m_Btn_confirm=objs[11] as CustomButton;
	m_Btn_Cancel=objs[12] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Bg=null;
		m_Txt_Title=null;
		m_Btn_Close=null;
		m_Btn_Num=null;
		m_Txt_Num=null;
		m_ITxt_Num=null;
		m_Btn_add=null;
		m_Btn_Cut=null;
		m_Btn_Max=null;
		m_Txt_numText=null;
		m_Txt_msg=null;
		m_Btn_confirm=null;
		m_Btn_Cancel=null;
	}
	#endregion
    
    public SelectNumPanel():base(EUILayer.Bottom, EUIRepelType.BottomPop, EUIRepelType.BottomPop, 0)
    {
        
    }

    /// <summary>
    /// OnShow and every clamp read m_Info, so it has to be assigned before the panel is opened.
    /// </summary>
    public void Open(SelectNumData info)
    {
        m_Info = info;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_confirm.onClick.AddListener(OnConfirmBtnClick);
	    m_Btn_Bg.onClick.AddListener(Close);
	    m_Btn_Close.onClick.AddListener(Close);
	    m_Btn_Cancel.onClick.AddListener(Close);

	    m_Btn_Cut.onClick.AddListener(() =>
	    {
		    OnClickCut();
	    });

	    // A long press on Cut runs the same one-step decrement as a tap.
	    m_Btn_Cut.SetLongPressListener((btn) =>
	    {
		    OnClickCut();
	    }, 9999);

	    m_Btn_add.onClick.AddListener(() =>
	    {
		    OnClickAdd();
	    });

	    m_Btn_add.SetLongPressListener((btn) =>
	    {
		    OnClickAdd();
	    }, 9999);

	    m_Btn_Num.onClick.AddListener(() =>
	    {
		    // Every keypad callback passed here acts on m_Txt_Num rather than the input field.
		    UIManager.GetUIPanel<SmallKeybordPanel>().Open(OnClickNum, OnClickMax,OnClickDel,OnCloseKeyBord,new Vector2(450,0));
	    });

	    m_Btn_Max.onClick.AddListener(OnClickMax);

	    m_Btn_Num.gameObject.SetActive(false);
	    m_ITxt_Num.gameObject.SetActive(true);

		isPC = true;
	    
	    // Caps typed values at maxItemNum while typing; for example, with a max of 20, typing "35"
	    // rewrites the text to "20". The lower bound is checked only at end edit, so the field may
	    // be briefly empty.
	    m_ITxt_Num.onValueChanged.AddListener((str)=>
	    {
		    int inputNum = str.ToInt(0);
		    if (inputNum> m_Info.maxItemNum)
		    {
			    m_ITxt_Num.text =m_Info.maxItemNum.ToString();
		    }

	    });

	    m_ITxt_Num.onEndEdit.AddListener((str) =>
	    {
		    var inputNum = str.ToInt(0);
		    // When editing ends, empty text or a value below 1, such as "0" or "-3", is replaced
		    // with "1".
		    if (string.IsNullOrEmpty(str) || inputNum < 1)
		    {
			    m_ITxt_Num.text = "1";  //不可以等于0
		    }
	    });
        
        RefreshUI(m_Info);
    }

    protected override void OnDestroy()
    {
        doOnConfirm = null;
    }

    private void RefreshUI(SelectNumData info)
    {
	    m_Txt_Title.text = info.title;

	    if (isPC)
	    {
		    m_ITxt_Num.text = info.defaultnum;
	    }
	    else
	    {
		    m_Txt_Num.text = info.defaultnum;
	    }
	    m_Txt_numText.text = info.numtext;
	    m_Txt_msg.text = info.message;
	    // The callback is taken from the data on every refresh and replaces any earlier one.
	    doOnConfirm = info._callback;
    }

    private void OnConfirmBtnClick()
    {
        int num = isPC ? m_ITxt_Num.text.ToInt(0) : m_Txt_Num.text.ToInt(0);
        doOnConfirm?.Invoke(num);
        Close();
    }
    
    /// <summary>
    /// speedNum is reset to 1 on every call, so each tap or long-press repeat moves the value by
    /// exactly one. The result is floored at 1: a current value of 1 stays 1.
    /// </summary>
    private void OnClickCut()
    {
        speedNum = 1;
        var num = isPC ? m_ITxt_Num.text.ToInt(0) : m_Txt_Num.text.ToInt(0);
        num = num - speedNum;
        
        if (num < 1)
        {
            num = 1;
        }
        
        if (isPC)
        {
            m_ITxt_Num.text = num.ToString();
        }
        else
        {
            m_Txt_Num.text = num.ToString();
        }

    }
    
    /// <summary>
    /// Mirrors OnClickCut, but caps the value at maxItemNum instead; with a max of 20 and a current
    /// value of 20, it stays 20.
    /// </summary>
    private void OnClickAdd()
    {
        speedNum = 1;
        var num = isPC ? m_ITxt_Num.text.ToInt(0) : m_Txt_Num.text.ToInt(0);
        num = num + speedNum;
        if (num > m_Info.maxItemNum)
        {
            num = m_Info.maxItemNum;
        }
        
        if (isPC)
        {
            m_ITxt_Num.text = num.ToString();
        }
        else
        {
            m_Txt_Num.text = num.ToString();
        }
    }

    private void OnClickNum(int num)
    {
	    // Appends the digit as text, so "12" plus 3 gives "123". If that exceeds maxItemNum, the
	    // text becomes the maximum instead of the appended value.
	    string str = m_Txt_Num.text + num;
	    
        if (str.ToInt(0) > m_Info.maxItemNum)  //输入数字过大设为最大值
        {
	        m_Txt_Num.text = m_Info.maxItemNum.ToString();
	        return;
        }
        m_Txt_Num.text = str;
    }

    private void OnClickMax()
    {
	    if (isPC)
        {
	        m_ITxt_Num.text = m_Info.maxItemNum.ToString();
        }
	    else
        {
	        m_Txt_Num.text =  m_Info.maxItemNum.ToString();
        }
    }

    /// <summary>
    /// Removes the last character; empty text is left unchanged.
    /// </summary>
    private void OnClickDel()
    {
	    string str = m_Txt_Num.text;
	    if (str.Length > 0)
	    {
		    str = str.Substring(0, str.Length-1);
		    m_Txt_Num.text = str;
	    }
    }

    private void OnCloseKeyBord()
    {
	    // When the keypad closes, empty text or exactly "0" becomes "1"; other values, such as
	    // "05", are kept.
	    if (string.IsNullOrEmpty(m_Txt_Num.text) || m_Txt_Num.text == "0")
	    {
		    m_Txt_Num.text = "1";
	    }
    }
    
}
