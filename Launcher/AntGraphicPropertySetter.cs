/*
 * Pushes three public transform fields into the AntGraphic on the same object each frame, but only
 * when a field differs from the value last pushed, so the graphic's setters refresh its vertices
 * only on change. Start seeds both the public fields and the cached copies from the graphic, and
 * IsPlaying follows enable and disable.
 */
using UnityEngine;

[RequireComponent(typeof(AntGraphic))]
public class AntGraphicPropertySetter : MonoBehaviour {

    [HideInInspector]
    public Vector3 localPosition;
    [HideInInspector]
    public Vector3 localScale;
    [HideInInspector]
    public Quaternion rotation;

    private Vector3 curLocalPos;
    private Vector3 curLocalScale;
    private Quaternion curRotation;
    private AntGraphic antGraphic;
    private bool haveRender = false;
    public bool IsPlaying = true;

    private void Start()         {
        antGraphic = gameObject.GetComponent<AntGraphic>();
        if (antGraphic!=null)
        {
            this.haveRender = true;
            //第一次要赋值否则会0
            curLocalPos    = localPosition = antGraphic.localPosition;
            curLocalScale  = localScale    = antGraphic.localScale;
            curRotation    = rotation      = antGraphic.rotation;
        }
    }

    private void OnEnable()
    {
        IsPlaying = true;
    }

    private void OnDisable()
    {
        IsPlaying = false;
    }

    void Update () {
        if (IsPlaying && haveRender)
        {
           
            // Equals compares components exactly, so any change, however small, is forwarded.
            if (!localPosition.Equals(curLocalPos))
            {
                curLocalPos = localPosition;
                antGraphic.localPosition = curLocalPos;
            }
            if (!localScale.Equals(curLocalScale))
            {
                curLocalScale = localScale;
                antGraphic.localScale = curLocalScale;
            }
            if (!rotation.Equals(curRotation))
            {
                curRotation = rotation;
                antGraphic.rotation = curRotation;
            }
        }
    }
    private void OnDestroy()
    {
        IsPlaying = false;
        // Clearing haveRender stops Update from touching the released graphic.
        haveRender = false;
        antGraphic = null;
    }
}
