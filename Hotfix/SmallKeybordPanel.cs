using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The small number keypad beside a number field (SelectNumPanel, Com_ItemInfoInStore,
/// SecurityCodePanel): each digit key hands its digit to the caller, Max and Del call theirs (Max is
/// hidden when the caller has none), and closing, by the background or the confirm key, calls the
/// close callback so the caller can fix an empty field.
/// </summary>
public class SmallKeybordPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/smallkeybordpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public RectTransform m_Go_Root;
    public CustomButton[] m_Btn_Nums = new CustomButton[10];
    public CustomButton m_Btn_Max;
    public CustomButton m_Btn_Del;
    public CustomButton m_Btn_Confirm;

    private Action<int> m_OnNum;
    private Action m_OnMax;
    private Action m_OnDel;
    private Action m_OnClose;
    private Vector2 m_Pos;
    private bool m_Shown;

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
        m_Btn_Bg = objs[0] as Button;
        m_Go_Root = (objs[1] as GameObject).GetComponent<RectTransform>();
        for (int i = 0; i < 10; i++)
        {
            m_Btn_Nums[i] = objs[2 + i] as CustomButton;
        }
        m_Btn_Max = objs[12] as CustomButton;
        m_Btn_Del = objs[13] as CustomButton;
        m_Btn_Confirm = objs[14] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Go_Root = null;
        Array.Clear(m_Btn_Nums, 0, m_Btn_Nums.Length);
        m_Btn_Max = null;
        m_Btn_Del = null;
        m_Btn_Confirm = null;
    }

    public SmallKeybordPanel() : base(EUILayer.Top, EUIRepelType.None)
    {
    }

    public void Open(Action<int> onNum, Action onMax, Action onDel, Action onClose, Vector2 pos)
    {
        m_OnNum = onNum;
        m_OnMax = onMax;
        m_OnDel = onDel;
        m_OnClose = onClose;
        m_Pos = pos;
        Open();
    }

    protected override void OnShow()
    {
        m_Shown = true;
        m_Go_Root.anchoredPosition = m_Pos;
        for (int i = 0; i < m_Btn_Nums.Length; i++)
        {
            int num = i;
            m_Btn_Nums[i].onClick.AddListener(() => m_OnNum?.Invoke(num));
        }
        m_Btn_Max.gameObject.SetActive(m_OnMax != null);
        m_Btn_Max.onClick.AddListener(() => m_OnMax?.Invoke());
        m_Btn_Del.onClick.AddListener(() => m_OnDel?.Invoke());
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(Close);
    }

    public override void Close()
    {
        // OnDestroy clears the callbacks while the panel closes, so the close callback is taken first.
        Action onClose = m_Shown ? m_OnClose : null;
        m_Shown = false;
        base.Close();
        onClose?.Invoke();
    }

    protected override void OnDestroy()
    {
        m_OnNum = null;
        m_OnMax = null;
        m_OnDel = null;
        m_OnClose = null;
    }
}
