/*
 * Single-button popup: both its OK and close buttons destroy the box and then run the stored
 * callback once. Awake resolves the widgets by position from the ReferenceCollector, Start wires
 * both buttons to one handler, and OnDestroy unhooks them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class MessageBoxMulityOpen : MonoBehaviour
{
	private GameObject m_Mask;
	private TextMeshProUGUI m_TxtMsgTitle;
	private TextMeshProUGUI m_TxtMsgTip;
	private TextMeshProUGUI m_TxtBtnOk;
	private Button m_BtnOk;
	private Button m_BtnClose;

	private UnityAction okCallBack;

	private void initGeneralObjects(ReferenceCollector collector)
	{
		// Relies on the prefab's ReferenceMap order: 0 mask, 1 title, 2 message, 3 OK label, 4 OK
		// button, 5 close button.
		Object[] objs = collector.ReferenceMap;

		m_Mask = objs[0] as GameObject;
		m_TxtMsgTitle = objs[1] as TextMeshProUGUI;
		m_TxtMsgTip = objs[2] as TextMeshProUGUI;
		m_TxtBtnOk = objs[3] as TextMeshProUGUI;
		m_BtnOk = objs[4] as Button;
		m_BtnClose = objs[5] as Button;
	}

	private void clearGeneralObjects() {
        m_Mask = null;
		m_TxtMsgTitle = null;
		m_TxtMsgTip = null;
		m_TxtBtnOk = null;
		m_BtnOk = null;
		m_BtnClose = null;
	}

	void Awake() {
		initGeneralObjects(GetComponent<ReferenceCollector>());
	}

	// Start is called before the first frame update
	void Start() {
		m_BtnOk.onClick.AddListener(onBtnOkClickHandler);
		// The close button shares the OK handler, so closing the box also runs the OK callback.
		m_BtnClose.onClick.AddListener(onBtnOkClickHandler);
	}

	/// <summary>
	/// 显示信息框
	/// </summary>
	/// <param name="okCallBack">确定回调</param>
	public void ShowMessageBox(UnityAction okCallBack = null) {
		this.okCallBack = okCallBack;
	}

	private void onBtnOkClickHandler()
	{
		// The callback is cleared before the deferred Destroy takes effect, so another click in
		// the same frame finds null and does not run it twice.
		var tempCallBack = okCallBack;
		okCallBack = null;
		GameObject.Destroy(gameObject);

		if (tempCallBack != null)
		{
			tempCallBack();
		}
	}

	private void OnDestroy()
	{
		m_BtnOk.onClick.RemoveListener(onBtnOkClickHandler);
		m_BtnClose.onClick.RemoveListener(onBtnOkClickHandler);
		clearGeneralObjects();
	}
}
