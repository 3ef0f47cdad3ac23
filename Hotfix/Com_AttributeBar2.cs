/*
 * Extends the attribute bar with two lock buttons, a timed callback and a subscription to
 * PetManager events. InitGeneralObjects binds nine references by position, and OnInit registers
 * the event handler and the button listeners. InitAction supplies the row index and the two
 * actions those buttons report to. SetPlay starts a countdown that OnUpdate advances each time the
 * owner calls it, and the callback fires once after animationDuration. OnClear, reached through
 * ClearGeneralObjects, removes the PetManager subscription.
 */
using System;
using System.Text;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_AttributeBar2 : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_attributebar2.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_gaizao;
    public CustomButton m_Btn_Lock;
    public GameObject m_Obj_Select;
    public CustomButton m_Btn_LockPolishing;
    public GameObject m_Obj_PolishingImg;
    public GameObject m_Obj_PolishingGou;
    public TextMeshProUGUI m_Txt_Value;
    public Image m_Img_Value;
    public Image m_Img_star;

    private bool m_AniFlag;
    private float timer;
    public float animationDuration = 0.25f;
    //目标进度值
    public float targetValue = 1f;
    private System.Action m_Callback;
    private int m_Min;
    private int m_Max;
    
    private MEventHandle m_EventHandle;

    private void OnEvent(PET_TYPE_EVENT type, object _obj)
    {
        if (type == PET_TYPE_EVENT.RESETING)
        {
            // The payload is unboxed as bool: true disables the lock button and false enables it.
            // A payload of any other type throws an InvalidCastException.
            m_Btn_Lock.interactable = !(bool) _obj;
        }
    }
    
    private System.Action<int> m_Action1;
    private System.Action<int> m_Action2;
    /// <summary>
    /// Until this runs both actions are null, so clicks on either lock button do nothing;
    /// afterwards each click passes this index back, so the owner can tell rows apart.
    /// </summary>
    public void InitAction(int index,System.Action<int> action1,System.Action<int> action2)
    {
        m_Index = index;
        m_Action1 = action1;
        m_Action2 = action2;
    }
    //非切换按钮动画
    public void SetPlay(int min,int max,System.Action _callback = null)
    {
  
        m_Min = min;
        m_Max = max;
        m_AniFlag = true;
        timer = 0f;
        // The ratio comes from float division, so min 2 and max 4 give 0.5; a max of 0 gives
        // Infinity, or NaN when min is also 0, rather than throwing.
        targetValue = (float) min / (float) max;
        m_Callback = _callback;   
        
    }
    /// <summary>
    /// 切换按钮后显示
    /// </summary>
    public void SetData(int min, int max,int status = 0,int star = 0)
    {

        
        m_Txt_Value.text = min.ToString() + "/" + max.ToString();
        // The fill rule matches the other bar: min 4 and max 5 give (5-1)/5 = 0.8.
        m_Img_star.fillAmount = (5 - (max - min)) / 5f;
    }

    


    public void SetReform(int value1 = 0, int value2 = 0)
    {
        StringBuilder builder = new StringBuilder();

        if (value1 != 0)
        {
            if (value1 > 0)
                builder.Append($"(+{value1})");
            else
                builder.Append($"({value1})");
        }

        // A positive value2 selects the purple sprites, bonus tag and text color; zero or a
        // negative value restores the defaults.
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

    /// <summary>
    /// The owner must call this every frame for the SetPlay callback to fire. Timing uses
    /// Time.deltaTime, so with the 0.25 s default the callback runs on the first call where the
    /// accumulated time reaches 0.25.
    /// </summary>
    public void OnUpdate()
    {
        if (!m_AniFlag)
        {
            return;
        }

        timer += Time.deltaTime;
        if (timer >= animationDuration)
        {
            // The flag is cleared and the callback nulled, so the callback fires once per SetPlay
            // even if OnUpdate keeps being called.
            m_AniFlag = false;
            m_Callback?.Invoke();
            m_Callback = null;
        }
    }

        /// <summary>
    /// 点击锁按钮2 切换显示状态
    /// </summary>
    private void OnClickLockCallback()
    {
        m_Action1?.Invoke(m_Index);
    }
    
    private void OnClickLockPolishingCallback()
    {
        m_Action2?.Invoke(m_Index);
    }
    
    private int m_Index;
    
    private void OnInit()
    {
        // OnClear passes the handle returned here to Remove; without it the handler could not be
        // unsubscribed.
        m_EventHandle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);
        m_Btn_Lock.onClick.AddListener(OnClickLockCallback);
        m_Btn_LockPolishing.onClick.AddListener(OnClickLockPolishingCallback);
    }
    private void OnClear()
    {
        m_Callback = null;
        // The null check lets a second OnClear skip the Remove call.
        if (m_EventHandle != null)
        {
            Manager<PetManager>.Instance.OnEvent.Remove(m_EventHandle);
            m_EventHandle = null;
        }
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
        m_Txt_gaizao = sarr[0] as TextMeshProUGUI;
        m_Btn_Lock = sarr[1] as CustomButton;
        m_Obj_Select = sarr[2] as GameObject;
        m_Btn_LockPolishing = sarr[3] as CustomButton;
        m_Obj_PolishingImg = sarr[4] as GameObject;
        m_Obj_PolishingGou = sarr[5] as GameObject;
        m_Txt_Value = sarr[6] as TextMeshProUGUI;
        m_Img_Value = sarr[7] as Image;
        m_Img_star = sarr[8] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        m_Txt_gaizao = null;
        m_Btn_Lock = null;
        m_Obj_Select = null;
        m_Btn_LockPolishing = null;
        m_Obj_PolishingImg = null;
        m_Obj_PolishingGou = null;
        m_Txt_Value = null;
        m_Img_Value = null;
        m_Img_star = null;
}
    
}
