/*
 * Spins its transform continuously, in play mode and in the editor, at a per-axis rate of axis
 * multiplied component-wise by rotateSpeed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoRotation : MonoBehaviour
{
    Transform transformSelf;
    [SerializeField]
    Vector3 axis;
    [SerializeField]
    Vector3 rotateSpeed;
    Vector3 curEuler;
    Vector3 speed;

    void Start()
    {
        transformSelf = transform;
        curEuler = transformSelf.localEulerAngles;
        // For example, axis (0,1,0) with rotateSpeed (0,90,0) gives 90 degrees per second around
        // local Y. It is computed once, so later inspector edits take effect only after Start runs
        // again.
        speed = new Vector3(axis.x * rotateSpeed.x, axis.y * rotateSpeed.y, axis.z * rotateSpeed.z);
    }

    void Update()
    {
        // Angles accumulate without wrapping and are rebuilt into a rotation each frame.
        curEuler += speed * Time.deltaTime;
        transformSelf.localRotation = Quaternion.Euler(curEuler);
    }
}
