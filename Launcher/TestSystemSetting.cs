/*
 * Copies Application.targetFrameRate into curTargetFrame each frame, and applies targetFrame
 * through AppManager.SetFrameRate from a button.
 */
using UnityEngine;

public class TestSystemSetting : MonoBehaviour
{
    public int curTargetFrame;

    [ButtonMethod("setTargetFrame", "设置目标帧率", EButtonMethodStyle.Input)]
    public int targetFrame;

    private void Update()
    {
        // Read every frame, so the inspector shows the value actually in effect.
        curTargetFrame = Application.targetFrameRate;
    }

    private void setTargetFrame()
    {
        AppManager.SetFrameRate(targetFrame);
    }
}
