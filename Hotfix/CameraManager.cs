using System.Collections;
using UnityEngine;

/// <summary>
/// The scene camera (MainCamera): an orthographic camera whose size follows the pixels-per-unit
/// setting, so that sprites show at a fixed pixel scale; it follows a position and can shake.
/// </summary>
public class CameraManager : MonoSingleton<CameraManager>
{
    public static CameraManager singleton => instance;
    public static Camera UICamera => UIManager.UICamera;

    private Camera mainCamera;
    private readonly System.Random random = new System.Random();

    public int CurPPU { get; private set; } = (int)ECameraPPU.Middle;
    public RenderFeaturePipeline SceneRenderFeaturePipeline { get; private set; }

    public Camera MainCamera
    {
        get
        {
            if (mainCamera == null)
            {
                GameObject cameraObj = new GameObject("MainCamera");
                cameraObj.tag = "MainCamera";
                cameraObj.transform.SetParent(transform);
                cameraObj.transform.position = new Vector3(0, 0, -10);
                mainCamera = cameraObj.AddComponent<Camera>();
                mainCamera.orthographic = true;
                SceneRenderFeaturePipeline = cameraObj.AddComponent<RenderFeaturePipeline>();
                SetMainCameraPPU(CurPPU);
            }
            return mainCamera;
        }
    }

    /// <summary>
    /// One world unit shows as ppu screen pixels.
    /// </summary>
    public void SetMainCameraPPU(int ppu)
    {
        CurPPU = ppu;
        MainCamera.orthographicSize = Screen.height / (2f * ppu);
    }

    public void SetCameraPos(Vector3 position)
    {
        Transform cameraTrans = MainCamera.transform;
        cameraTrans.position = new Vector3(position.x, position.y, cameraTrans.position.z);
    }

    public void OcclusionOnlyCullingBuilding(bool onlyBuilding = true)
    {
    }

    /// <summary>
    /// Shakes the camera for duration seconds, vibrato moves a second, each up to strength
    /// pixels away, then puts it back.
    /// </summary>
    public void Shake(float duration, int vibrato, float strength)
    {
        StartCoroutine(shake(duration, vibrato, strength));
    }

    private IEnumerator shake(float duration, int vibrato, float strength)
    {
        Transform cameraTrans = MainCamera.transform;
        Vector3 origin = cameraTrans.localPosition;
        float step = 1f / Mathf.Max(1, vibrato);
        float reach = strength / CurPPU;
        for (float passed = 0; passed < duration; passed += step)
        {
            cameraTrans.localPosition = origin + new Vector3((float)(random.NextDouble() * 2 - 1) * reach, (float)(random.NextDouble() * 2 - 1) * reach, 0);
            yield return new WaitForSeconds(step);
        }
        cameraTrans.localPosition = origin;
    }
}
