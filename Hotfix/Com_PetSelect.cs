using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_PetSelect : IUIGeneral
{
    public ReferenceCollector collector;

    private bool m_FirstFlag;
    
    [HideInInspector] public Com_PetListTog[] m_PetTogs;
    
    public const string RESPATH = "assets/res/prefabs/ui/common/com_petselect.prefab";

    public Com_PetListTog m_Com_PetListTog1;

    public Com_PetListTog m_Com_PetListTog2;

    public Com_PetListTog m_Com_PetListTog3;

    public Com_PetListTog m_Com_PetListTog4;

    public Com_PetListTog m_Com_PetListTog5;

    private string m_Uid;

    [HideInInspector] public int selectedPet = -1;

    public Action<int> OnChangeSelect;
    public Action<int> OnDoubleClickCallback;

    private void OnInit()
    {
        if (!m_FirstFlag)
        {
            m_FirstFlag = true;

            PlayerDataHolder.OnPetDataChanged += RefreshSelf;
            
            m_PetTogs = new Com_PetListTog[5];
            m_PetTogs[0] = m_Com_PetListTog1;
            m_PetTogs[1] = m_Com_PetListTog2;
            m_PetTogs[2] = m_Com_PetListTog3;
            m_PetTogs[3] = m_Com_PetListTog4;
            m_PetTogs[4] = m_Com_PetListTog5;

            for (int i = 0; i < m_PetTogs.Length; i++)
            {
                int temp = i;
                m_PetTogs[i].m_Com_PetHead.Button.onClick.AddListener(() =>
                {
                    var info = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[temp];
                    Manager<PetManager>.Instance.ShowPet(info, Vector2.zero);
                });
            }
        }
    }

    private void OnClear()
    {
        m_PetTogs = null;
        m_FirstFlag = false;
        OnChangeSelect = null;
        OnDoubleClickCallback = null;
        
        PlayerDataHolder.OnPetDataChanged -= RefreshSelf;
    }
    
   public string GetResPath() {
      return RESPATH;
   }
   
   
   public void InitGeneralObjects(GameObject collectorObj) {
      var collector = collectorObj.GetComponent<ReferenceCollector>();
      if (collector != null) {
         InitGeneralObjects(collector);
      }
   }
   
   public void InitGeneralObjects(ReferenceCollector collector) {
      this.collector = collector;
      var binder = collector.ReferenceMap;
      m_Com_PetListTog1 = new Com_PetListTog();
      m_Com_PetListTog1.InitGeneralObjects(binder[0] as ExportUI);
      m_Com_PetListTog2 = new Com_PetListTog();
      m_Com_PetListTog2.InitGeneralObjects(binder[1] as ExportUI);
      m_Com_PetListTog3 = new Com_PetListTog();
      m_Com_PetListTog3.InitGeneralObjects(binder[2] as ExportUI);
      m_Com_PetListTog4 = new Com_PetListTog();
      m_Com_PetListTog4.InitGeneralObjects(binder[3] as ExportUI);
      m_Com_PetListTog5 = new Com_PetListTog();
      m_Com_PetListTog5.InitGeneralObjects(binder[4] as ExportUI);
      
      OnInit();
   }

   public void ClearGeneralObjects() {
      OnClear();
      
      collector = null;
      m_Com_PetListTog1.ClearGeneralObjects();
      m_Com_PetListTog1 = null;
      m_Com_PetListTog2.ClearGeneralObjects();
      m_Com_PetListTog2 = null;
      m_Com_PetListTog3.ClearGeneralObjects();
      m_Com_PetListTog3 = null;
      m_Com_PetListTog4.ClearGeneralObjects();
      m_Com_PetListTog4 = null;
      m_Com_PetListTog5.ClearGeneralObjects();
      m_Com_PetListTog5 = null;
   }
   
      /// <summary>
   /// 设置工具栏
   /// </summary>
   /// <param name="type">0 工具栏 1 展示角色</param>
      public void InitPanel(string uid, int type = 0)
      {
          m_Uid = uid;
          if (type == 0)
          {
              RefreshSelf(uid);
          }
          else
          {
              ShowSelfPet(uid);
          }
      }
   
      private void RefreshSelf(string uid)
      {
          if (m_Uid != uid)
          {
              return;
          }
          var datas = PlayerDataHolder.GetPetDatasFromUid(uid);

          ClearSelect();

          for (var i = 0; i < 5; i++)
          {
              var info = datas[i];

              m_PetTogs[i].SetData(datas[i], (_obj, ison) =>
              {
                  if (ison)
                  {
                      selectedPet = ((PetData) _obj).data.Index;
                      OnChangeSelect?.Invoke(selectedPet);
                  }

              }, (_obj) =>
              {
                  selectedPet = ((PetData) _obj).data.Index;
                  OnDoubleClickCallback?.Invoke(selectedPet);

              });

              m_PetTogs[i].m_Com_PetHead.m_Img_shut.gameObject.SetActive(info.data.LockStatus == 1);
          }
      }
      
      private void ShowSelfPet(string uid)
      {
          if (m_Uid != uid)
          {
              return;
          }
          var datas = PlayerDataHolder.GetPetDatasFromUid(uid);

          for (var i = 0; i < 5; i++)
          {
              var info = datas[i];

              m_PetTogs[i].SetData(datas[i], null, null);

              m_PetTogs[i].m_Com_PetHead.m_Img_shut.gameObject.SetActive(info.data.LockStatus == 1);
          }
      }

      public void SetUseFlg(int index, bool used = true)
      {
          selectedPet = -1;
          OnChangeSelect?.Invoke(-1);
          m_PetTogs[index].m_Com_PetHead.m_Img_shut.gameObject.SetActive(used);
      }

      public bool GetShut(int index)
      {
          return m_PetTogs[index].m_Com_PetHead.m_Img_shut.gameObject.activeSelf;
      }

      public void ClearSelect()
      {
          selectedPet = -1;
          OnChangeSelect?.Invoke(-1);

          for (var i = 0; i < m_PetTogs.Length; i++)
          {
              if (m_PetTogs[i].Toggle != null)
              {
                  m_PetTogs[i].Toggle.isOn = false;
              }
          }
      }
}
