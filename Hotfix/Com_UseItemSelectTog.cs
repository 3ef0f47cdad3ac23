/*
 * Fills a selectable portrait tile for a player or a pet. It shows one of two head components and
 * hides the other, then writes the name, a health icon and word taken from Injury, and two stat
 * bars. Three SetData overloads accept different source records. InitGeneralObjects must run
 * first, because it creates the nested components and then looks up the CustomToggle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Hotfix.Core;
using Moli;
using TMPro;
/// <summary>
/// 使用道具弹窗 对象头像
/// 代码生成
/// </summary>
public class Com_UseItemSelectTog : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/com_useitemselecttog.prefab";
    public ReferenceCollector collector;
	public UnityEngine.GameObject m_Obj_Unlock;
	public Com_PlayerHead m_Com_PlayerHead;
    public Com_PetHead m_PetHeadButton;
	public TMPro.TextMeshProUGUI m_Txt_Name;
	public TMPro.TextMeshProUGUI m_Txt_NameSelect;
	public UnityEngine.UI.Image m_Img_healthyflag;
	public TMPro.TextMeshProUGUI m_Txt_Healthy;
	public Com_RedBat m_Com_RedBat;
	public Com_BlueBat m_Com_BlueBat;
    public CustomToggle toggle;

    private void OnInit()
    {
        // The CustomToggle is looked up on the collector only when none is assigned; OnClear
        // resets it, so the next init looks it up again.
        if (toggle == null)
        {
            toggle = collector.GetComponent<CustomToggle>();
        }
    }

    private void OnClear()
    {
        toggle = null;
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
    /// Positions 0 to 8 of ReferenceMap must follow the prefab order; positions 1, 2, 7 and 8 are
    /// wrapped in component objects that bind themselves.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        {
            var obj = (objs[0] as UnityEngine.GameObject);
            m_Obj_Unlock = obj;
        }
        {
            var obj = new Com_PlayerHead();
            obj.InitGeneralObjects(objs[1] as ExportUI);
            m_Com_PlayerHead = obj;
        }
        {
            var obj = new Com_PetHead();
            obj.InitGeneralObjects(objs[2] as ExportUI);
            m_PetHeadButton = obj;
        }
        {
            var obj = (objs[3] as TMPro.TextMeshProUGUI);
            m_Txt_Name = obj;
        }
        {
            var obj = (objs[4] as TMPro.TextMeshProUGUI);
            m_Txt_NameSelect = obj;
        }
        {
            var obj = (objs[5] as UnityEngine.UI.Image);
            m_Img_healthyflag = obj;
        }
        {
            var obj = (objs[6] as TMPro.TextMeshProUGUI);
            m_Txt_Healthy = obj;
        }
        {
            var obj = new Com_RedBat();
            obj.InitGeneralObjects(objs[7] as ExportUI);
            m_Com_RedBat = obj;
        }
        {
            var obj = new Com_BlueBat();
            obj.InitGeneralObjects(objs[8] as ExportUI);
            m_Com_BlueBat = obj;
        }
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first, then each nested component clears before its reference is dropped.
        OnClear();
        collector = null;
        m_Obj_Unlock = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_PetHeadButton.ClearGeneralObjects();
        m_PetHeadButton = null;
        m_Txt_Name = null;
        m_Txt_NameSelect = null;
        m_Img_healthyflag = null;
        m_Txt_Healthy = null;
        m_Com_RedBat.ClearGeneralObjects();
        m_Com_RedBat = null;
        m_Com_BlueBat.ClearGeneralObjects();
        m_Com_BlueBat = null;
    }
    
       
   public void SetData(Proto_BackpackData info)
   {
       // Player tile: the pet head is hidden, Head (an animation id) is converted to a head id
       // through RoleManager, and the frame comes from HeadFrame and Lv.
       m_Com_PlayerHead.collector.gameObject.SetActive(true);
       m_PetHeadButton.collector.gameObject.SetActive(false);
       
       
       int headID = Manager<RoleManager>.Instance.GetHeadidByAnimId(info.Head);
       m_Com_PlayerHead.SetHead(headID);
       m_Com_PlayerHead.SetBox(info.HeadFrame, info.Lv);
       
       m_Txt_Name.text = info.Name;
       m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
       m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(info.Injury);

        // HP goes to the red bar with a third argument of 0, and Fp to the blue bar.
        m_Com_RedBat.SetData(info.Hp, info.Maxhp, 0);
        m_Com_BlueBat.SetData(info.Fp, info.Maxfp);
        
   }

   public void SetData(Proto_BackpackDataPet info)
   {
       // Pet tile: the pet head takes AnimationDataID directly, with no head id lookup, and Headid
       // sets its frame.
       m_Com_PlayerHead.collector.gameObject.SetActive(false);
       m_PetHeadButton.collector.gameObject.SetActive(true);

       m_PetHeadButton.SetHead(info.AnimationDataID);
       m_PetHeadButton.SetHeadBox(info.Headid, info.Lv);
       m_Txt_Name.text = info.Name;
       
       m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
       m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(info.Injury);
       
       
       m_Com_RedBat.SetData(info.Hp, info.Maxhp, 0);
       m_Com_BlueBat.SetData(info.Fp, info.Maxfp);
       
   }

   public void SetData(Proto_ObjInfo info, bool isPlayer)
   {
       // One record type serves both players and pets, so isPlayer chooses the head branch; the
       // name, health and bars are shared.
       if (isPlayer)
       {
           m_Com_PlayerHead.collector.gameObject.SetActive(true);
           m_PetHeadButton.collector.gameObject.SetActive(false);
           int headID = Manager<RoleManager>.Instance.GetHeadidByAnimId(info.AnimationDataID);
           m_Com_PlayerHead.SetHead(headID);
           m_Com_PlayerHead.SetBox(info.HeadFrame, info.Lv);
       }
       else
       {
           m_Com_PlayerHead.collector.gameObject.SetActive(false);
           m_PetHeadButton.collector.gameObject.SetActive(true);
           m_PetHeadButton.SetHead(info.AnimationDataID);
           m_PetHeadButton.SetHeadBox(info.Headid, info.Lv);
       }
       
       m_Txt_Name.text = info.Name;
       m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));
       m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(info.Injury);
       
       m_Com_RedBat.SetData(info.Hp, info.Maxhp, 0);
       // The blue bar here shows Mp and Maxmp, where the backpack overloads use Fp and Maxfp.
       m_Com_BlueBat.SetData(info.Mp, info.Maxmp);
   }
}
