/*
 * Sets every object in objs active or inactive to match the active field when its button method
 * runs.
 */
using UnityEngine;

public class TestGameobjectActive : MonoBehaviour
{
    [ButtonMethod("changeActive", "改变Active", EButtonMethodStyle.Toggle)]
    public bool active;
    public GameObject[] objs;


    private void changeActive()
    {
        if (objs != null)
        {
            for (int i = 0, i2 = objs.Length; i < i2; i++)
            {
                objs[i].SetActive(active);
            }
        }
    }
}
