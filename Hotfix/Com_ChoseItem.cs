/*
 * Drives one row of the item picker. InitGeneralObjects binds the prefab references, then OnInit
 * hooks the row's own Button and the inner item icon. SetData fills the row and stores the
 * callback that a row click invokes, while an icon click opens the item's template view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Hotfix.Core;
using Moli;
using TMPro;
/// <summary>
/// 选择物品界面里的item
/// 代码生成
/// </summary>
public class Com_ChoseItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/com_choseitem.prefab";
    public ReferenceCollector collector;
	public UnityEngine.UI.Image m_Img_Selected;
	public Com_Item m_Com_Item;
	public TMPro.TextMeshProUGUI m_Txt_Name;
	public TMPro.TextMeshProUGUI m_Txt_Msg;
	public UnityEngine.GameObject m_Obj_Equiped;
	public UnityEngine.GameObject m_Obj_Reddot;
    public Button button;
    
    
    private Action m_Action;
    private Proto_ItemData m_ItemInfo;
    private int m_Type;

    /// <summary>
    /// Runs at the end of InitGeneralObjects; the icon listener reads m_ItemInfo at click time, so
    /// it shows the item last given to SetData and does nothing before that.
    /// </summary>
    private void OnInit()
    {
        button  = collector.gameObject.GetComponent<Button>();
        button.onClick.AddListener(OnClickBtn);
        m_Com_Item.m_Button.onClick.AddListener(() =>
        {
            if (m_ItemInfo != null)
            {
                Manager<ItemManager>.Instance.ShowItemTemplate(m_ItemInfo.Id);
            }
        });
        
    }

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }
    /// <summary>
    /// Positions 0 to 5 of ReferenceMap must follow the prefab order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        {
            var obj = (objs[0] as UnityEngine.UI.Image);
            m_Img_Selected = obj;
        }
        {
            var obj = new Com_Item();
            obj.InitGeneralObjects(objs[1] as ExportUI);
            m_Com_Item = obj;
        }
        {
            var obj = (objs[2] as TMPro.TextMeshProUGUI);
            m_Txt_Name = obj;
        }
        {
            var obj = (objs[3] as TMPro.TextMeshProUGUI);
            m_Txt_Msg = obj;
        }
        {
            var obj = (objs[4] as UnityEngine.GameObject);
            m_Obj_Equiped = obj;
        }
        {
            var obj = (objs[5] as UnityEngine.GameObject);
            m_Obj_Reddot = obj;
        }
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Img_Selected = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Name = null;
        m_Txt_Msg = null;
        m_Obj_Equiped = null;
        m_Obj_Reddot = null;
    }

    //根据道具id设置 道具数据
   public void SetData(Proto_ItemData info, Action action,int type)
   {
       // The message line is hidden on every call because rows are reused and may still show it
       // from an earlier type 1 fill.
       m_ItemInfo = info;
       m_Action = action;
       m_Type = type;
       
       
       
       m_Txt_Msg.gameObject.SetActive(false);
       
       // Types 5 and 6 return early with a plain icon and name: no gray state, red name or
       // message.
       if (type == 5 || type == 6)
       {
           m_Com_Item.SetDataById(info.Id, info.Pile, false, false, true);
           m_Txt_Name.text = info.Name;
           return;
       }
       m_Com_Item.SetDataWithColor(info.Id, info.Pile, 1, "#f7534b", "#04ed1a", false);

      // A Pile of 0 or less disables the button, so the selection callback can't fire, and writes
      // the name in red; a positive Pile re-enables it.
      if (info.Pile <= 0)
      {
          SetGray(true);
          m_Txt_Name.text = $"<color=#ff0000>{info.Name}</color>";
      }
      else
      {
          SetGray(false);
          m_Txt_Name.text = info.Name;
      }
   

      if (type == 1)
      {
          m_Txt_Msg.gameObject.SetActive(true);
          //存的是使用信息
          m_Txt_Msg.text = info.Memo2;
      }
   }

   //也要设置无id设置
   public void SetData(int itemId,int num,string name,string msg)
   {
       // Fills from loose values without a Proto_ItemData; m_ItemInfo and the stored callback keep
       // their earlier values.
       var info = Manager<ItemManager>.Instance.ItemDic[itemId];
       
       m_Com_Item.SetDataById(itemId, num, false, false, true);
       m_Txt_Name.text = name;
       m_Txt_Msg.gameObject.SetActive(true);
       m_Txt_Msg.text = msg;
   }

   private void SetGray(bool isGary)
   {
       // Only interactability changes; colours are set by SetData.
       button.interactable = !isGary;
   }

   #region 事件方法

   private void OnClickBtn()
   {
       //触发回调
       m_Action?.Invoke();
   }
   
   
   #endregion
}
