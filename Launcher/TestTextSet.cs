/*
 * Copies the entered strings into a legacy UI Text and a TextMeshPro text, each through its own
 * button method.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestTextSet : MonoBehaviour
{
    public UnityEngine.UI.Text unityText; 

    [ButtonMethod("unityTextSet", "设置文本内空", EButtonMethodStyle.Input)]
    public string unityTextContent;


    public TMPro.TMP_Text tmpText;
    [ButtonMethod("tmpTextSet", "设置文本内空", EButtonMethodStyle.Input)]
    public string tmpTextContent;
    


    private void unityTextSet()
    {
        // A missing reference logs an error and leaves the text unchanged.
        if (unityText == null)
        {
            Debug.LogError("unityText 不能为空~！");
            return;
        }
        unityText.text = unityTextContent;
    }


    private void tmpTextSet()
    {
        if (tmpText == null)
        {
            Debug.LogError("tmpText 不能为空~！");
            return;
        }
        // Same flow as unityTextSet, for the TextMeshPro component.
        tmpText.text = tmpTextContent;
    }


}
