/*
 * A rename dialog driven by the ChangeNameData passed to Open. OnShow writes its title, prompt and
 * default name. Confirming passes the trimmed name to the data's callback and then closes, while
 * Cancel closes without calling back.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The rename dialog (NotifyManager.ShowChangeName): a prompt and a name field; confirming with a
/// name hands it to the caller and closes, an empty name is refused.
/// </summary>
public class ChangeNamePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/changenamepanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public TextMeshProUGUI m_Txt_Content;
    public TMP_InputField m_Inp_Name;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;

    private ChangeNameData m_Data;

    public ChangeNamePanel() : base(EUILayer.Top, EUIRepelType.None)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
            InitGeneralObjects(rc);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Title = objs[0] as TextMeshProUGUI;
        m_Txt_Content = objs[1] as TextMeshProUGUI;
        m_Inp_Name = objs[2] as TMP_InputField;
        m_Btn_Cancel = objs[3] as CustomButton;
        m_Btn_Confirm = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Txt_Content = null;
        m_Inp_Name = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
    }

    public void Open(ChangeNameData data)
    {
        // Must be set before Open, because OnShow reads it right away.
        m_Data = data;
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = m_Data.title;
        m_Txt_Content.text = m_Data.content;
        m_Inp_Name.text = m_Data.defaultName;
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(OnConfirm);
    }

    protected override void OnDestroy()
    {
        m_Data = null;
    }

    private void OnConfirm()
    {
        // The name is trimmed, so a name made only of spaces counts as empty and the callback
        // never receives outer blanks.
        string name = m_Inp_Name.text.Trim();
        if (string.IsNullOrEmpty(name))
        {
            Manager<NotifyManager>.Instance.Tip("名字不能为空", false);
            // The dialog stays open so the player can type again.
            return;
        }
        // A missing callback is skipped, but the dialog still closes.
        m_Data.callback?.Invoke(name);
        Close();
    }
}
