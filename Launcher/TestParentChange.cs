/*
 * When the right mouse button is released, moves this object under newParent, and logs each parent
 * change that Unity reports.
 */
using UnityEngine;

public class TestParentChange : MonoBehaviour
{
    public Transform newParent;

    private void Update()
    {
        if (Input.GetMouseButtonUp(1))
        {
            transform.SetParent(newParent);
        }
    }

    private void OnTransformParentChanged()
    {
        Debug.Log(gameObject.name + "的Parent被改变了~！");
    }
}
