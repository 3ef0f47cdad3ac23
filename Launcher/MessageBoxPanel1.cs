/*
 * Two-button dialog. ShowMessageBox fills the texts and shows each button only when its callback
 * is non-null. Each button handler destroys the dialog and then runs its own callback once.
 * Widgets come from the ReferenceCollector by position in Awake; listeners are added in Start and
 * removed in OnDestroy. ShowMessageBox is called right after Instantiate, after Awake has filled
 * the fields but before Start.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// 普通的弹出对话框
/// </summary>
public class MessageBoxPanel1 : MonoBehaviour
{
	private GameObject m_Mask;
	private TextMeshProUGUI m_TxtMsgTitle;
	private TextMeshProUGUI m_TxtMsgTip;
	private Button m_BtnCancel;
	private TextMeshProUGUI m_TxtBtnCancel;
	private Button m_BtnOk;
	private TextMeshProUGUI m_TxtBtnOk;

	private UnityAction okCallBack;
	private UnityAction cancelCallBack;

	private void initGeneralObjects(ReferenceCollector collector)
	{
		// ReferenceMap order must be: 0 mask, 1 title, 2 message, 3 cancel button, 4 cancel label,
		// 5 OK button, 6 OK label.
		Object[] objs = collector.ReferenceMap;

		m_Mask = objs[0] as GameObject;
		m_TxtMsgTitle = objs[1] as TextMeshProUGUI;
		m_TxtMsgTip = objs[2] as TextMeshProUGUI;
		m_BtnCancel = objs[3] as Button;
		m_TxtBtnCancel = objs[4] as TextMeshProUGUI;
		m_BtnOk = objs[5] as Button;
		m_TxtBtnOk = objs[6] as TextMeshProUGUI;
	}

	private void clearGeneralObjects()
	{
        m_Mask = null;
		m_TxtMsgTitle = null;
		m_TxtMsgTip = null;
		m_BtnCancel = null;
		m_TxtBtnCancel = null;
		m_BtnOk = null;
		m_TxtBtnOk = null;
	}

	void Awake()
	{
		initGeneralObjects(GetComponent<ReferenceCollector>());
	}

	// Start is called before the first frame update
	void Start()
	{
		m_BtnOk.onClick.AddListener(onBtnOkClickHandler);
		m_BtnCancel.onClick.AddListener(onBtnCancelClickHandler);
	}

	/// <summary>
	/// 显示信息框
	/// </summary>
	/// <param name="msgTip">提示文字</param>
	/// <param name="txtBtnOk">确定按钮文字</param>
	/// <param name="txtBtnCancel">取消按钮文字</param>
	/// <param name="title">标题</param>
	public void ShowMessageBox(string msgTip, UnityAction okCallBack = null, UnityAction cancelCallBack = null,
        string txtBtnOk = "确定",
        string txtBtnCancel = "取消",
        string title = "温馨提示",
        bool showMask = false
    ) {
		this.okCallBack = okCallBack;
		this.cancelCallBack = cancelCallBack;

		// Buttons are hidden when no callback is given. For example, ShowMessageBox(msg,
		// GameManager.Quit) shows only OK, and passing no callbacks leaves the dialog with no
		// buttons.
		m_BtnOk.gameObject.SetActive(okCallBack != null);
		m_BtnCancel.gameObject.SetActive(cancelCallBack != null);
		m_TxtMsgTitle.text = title;
		m_TxtMsgTip.text = msgTip;
		m_TxtBtnOk.text = txtBtnOk;
		m_TxtBtnCancel.text = txtBtnCancel;
		// The mask is shown only when showMask is true; it is hidden by default.
		m_Mask.SetActive(showMask);
	}

	private void onBtnOkClickHandler()
	{
		// The callback is copied and cleared so it runs at most once, even if the button is
		// clicked again before the deferred Destroy completes.
		var tempCallBack = okCallBack;
		okCallBack = null;
		// Destroy takes effect at the end of the frame, so the callback below still runs while
		// this object exists.
		GameObject.Destroy(gameObject);

		if (tempCallBack != null)
		{
			tempCallBack();
		}
	}

	private void onBtnCancelClickHandler()
	{
		var tempCallBack = cancelCallBack;
		cancelCallBack = null;
		GameObject.Destroy(gameObject);

		if (tempCallBack != null)
		{
			tempCallBack();
		}
	}

	private void OnDestroy()
	{
		// Removes the same handler instances that Start added.
		m_BtnOk.onClick.RemoveListener(onBtnOkClickHandler);
		m_BtnCancel.onClick.RemoveListener(onBtnCancelClickHandler);
		clearGeneralObjects();
	}
}
