/*
 * Drives a race badge: an icon and a name for a tribe id, both resolved through PetManager.
 * Clicking the root button opens the race panel first and then runs an optional callback set with
 * SetCallback. InitGeneralObjects wires the click listener once, and ClearGeneralObjects drops the
 * button and the callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_Race : IUIGeneral
{

    
    private CustomButton m_Button;

    private int m_Tribe;

    private System.Action m_Action;
    
        public const string RESPATH = "assets/res/prefabs/ui/common/com_race.prefab";
        
        public ReferenceCollector                    collector;
        public UnityEngine.UI.Image                        m_Img_Race;
        public TMPro.TextMeshProUGUI                       m_Txt_RaceName;

    private void OnClickRace()
    {
        // The panel opens before the callback runs, so the callback sees it already open.
        UIManager.GetUIPanel<RacePanel>().Open();
        m_Action?.Invoke();
    }
    
    public void SetData(int tribe)
    {
        m_Tribe = tribe;
        m_Txt_RaceName.text = Manager<PetManager>.Instance.GetTribe(tribe);
        var iconName = Manager<PetManager>.Instance.GetTribeIconName(tribe);
        // The icon name from PetManager becomes "race_{name}", and the image is resized to the
        // sprite's native size.
        this.m_Img_Race.LoadSpriteFromProject(
            $"assets/res/art/ui/atlastex/commoniconresource/race_{iconName}.png").SetNativeSize();
    }

    public void SetCallback(System.Action callback)
    {
        m_Action = callback;
    }
    
    private void OnInit()
    {
        // The button is read from the collector component's own object, the prefab root.
        m_Button = this.collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickRace);
    }

    private void OnClear()
    {
        m_Button = null;
        m_Action = null;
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
        this.m_Img_Race = objs[0] as UnityEngine.UI.Image;
        this.m_Txt_RaceName = objs[1] as TMPro.TextMeshProUGUI;
        OnInit();
    }
    
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_Race = null;
        this.m_Txt_RaceName = null;
    }
}
