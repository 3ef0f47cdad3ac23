/*
 * Binds the battle watch panel's end button; pressing it dispatches FORCE_EXIT and sends the "U"
 * command through the battle manager.
 */
using System;

public class Com_BattleWatch : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlewatch.prefab";
    
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_End;
    public CustomButton m_Btn_End;
    private void OnInit()
    {
        this.m_Btn_End.onClick.AddListener(this.OnClickEnd);
    }

    /// <summary>
    /// Nothing to release here; the listener added in OnInit stays on the button.
    /// </summary>
    private void OnClear()
    {       
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] array = collector.ReferenceMap;
        // Reference order must be 0 for the end object and 1 for the button; OnInit needs
        // m_Btn_End, so it runs last.
        this.m_Obj_End = array[0] as UnityEngine.GameObject;
        this.m_Btn_End = array[1] as CustomButton;
        this.OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        this.m_Obj_End = null;
        this.m_Btn_End = null;
    }

    public void SetEnabled(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    private void OnClickEnd()
    {
        // The event carries no payload, and the command is sent right after it.
        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.FORCE_EXIT,null);
        Manager<BattleManager>.Instance.SendBattleCommond("U");
    }
}
