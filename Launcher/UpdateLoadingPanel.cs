/*
 * Panel showing the local and server asset versions, a tip line and a progress bar. Awake resolves
 * widgets by position, then blanks the texts, zeroes the progress and hides the progress bar
 * container. Callers must call ShowProgress before the bar is visible. SetProgress expects a
 * fraction from 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// 版本号与资源更新面板
/// </summary>
public class UpdateLoadingPanel : UIAdpatAot
{
    private TextMeshProUGUI m_TxtLocalVersion;
    private TextMeshProUGUI m_TxtServerVersion;
    private Slider m_Progressbar;
    private TextMeshProUGUI m_TxtTip;
    private TextMeshProUGUI m_TxtProgress;
    private GameObject m_SliderContainer;

    private void initGeneralObjects(ReferenceCollector collector)
    {
        // ReferenceMap order: 0 local version, 1 server version, 2 slider, 3 tip, 4 percentage
        // text, 5 slider container.
        Object[] objs = collector.ReferenceMap;

        m_TxtLocalVersion = objs[0] as TextMeshProUGUI;
        m_TxtServerVersion = objs[1] as TextMeshProUGUI;
        m_Progressbar = objs[2] as Slider;
        m_TxtTip = objs[3] as TextMeshProUGUI;
        m_TxtProgress = objs[4] as TextMeshProUGUI;
        m_SliderContainer = objs[5] as GameObject;
    }

    private void clearGeneralObjects() {
        m_TxtLocalVersion = null;
        m_TxtServerVersion = null;
        m_Progressbar = null;
        m_TxtTip = null;
        m_TxtProgress = null;
        m_SliderContainer = null;
    }

    /// <summary>
    /// Awake方法
    /// </summary>
    protected override void Awake() {
        // Calls the base Awake before its own setup.
        base.Awake();
        
        initGeneralObjects(GetComponent<ReferenceCollector>());

        m_TxtLocalVersion.text = "";
        m_TxtServerVersion.text = "";
        SetTip("");
        SetProgress(0);
        m_SliderContainer.SetActive(false);
    }

    /// <summary>
    /// 展现进度条
    /// </summary>
    public void ShowProgress() {
        m_SliderContainer.SetActive(true);
    }

    /// <summary>
    /// 隐藏进度条
    /// </summary>
    public void HideProgress() {
        m_SliderContainer.SetActive(false);
    }

    /// <summary>
    /// 设置提示文字
    /// </summary>
    public void SetTip(string tip) {
        m_TxtTip.text = tip;
    }

    /// <summary>
    /// 设置本地资源版本，如果等于0则代表是空版本
    /// </summary>
    public void SetLocalAssetVersion(long assetVersion) {
        // A version of 0 blanks the label instead of showing a number.
        if (assetVersion == 0) {
            m_TxtLocalVersion.text = "";
            return;
        }
        m_TxtLocalVersion.text = string.Format("当前资源号：{0}", assetVersion);
    }

    /// <summary>
    /// 设置服务器资源版本
    /// </summary>
    public void SetServerAssetVersion(long assetVersion) {
        // Same rule as the local version: 0 shows nothing.
        if (assetVersion == 0) {
            m_TxtServerVersion.text = "";
            return;
        }
        m_TxtServerVersion.text = string.Format("最新资源号：{0}", assetVersion);
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    public void SetProgress(float progress) {
        m_Progressbar.value = progress;
        // The slider gets the raw fraction and the text gets a percentage with two decimals. For
        // example, 0.4567 shows "45.67%".
        progress *= 100;
        m_TxtProgress.text = progress.ToString("0.00") + "%";
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    protected override void OnDestroy() {
        // The base teardown runs before the widget references are cleared.
        base.OnDestroy();
        clearGeneralObjects();
    }
}
