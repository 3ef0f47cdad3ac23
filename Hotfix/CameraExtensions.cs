using UnityEngine;

public static class CameraExtensions
{
    /// <summary>
    /// The world box an orthographic camera sees, centred on the camera, as deep as its far plane.
    /// </summary>
    public static Bounds OrthographicBounds(this Camera camera)
    {
        float height = camera.orthographicSize * 2f;
        float width = height * camera.aspect;
        return new Bounds(camera.transform.position, new Vector3(width, height, camera.farClipPlane));
    }
}
