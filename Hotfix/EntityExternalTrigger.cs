/*
 * Forwards mouse down and up events on this collider object to the EntityBase on it or on its
 * nearest parent.
 */
using UnityEngine;

public class EntityExternalTrigger : MEvent3DTrigger
{
    EntityBase entityBase;
    void Awake()
    {
        // Null when no EntityBase is found, and the callbacks then do nothing.
        entityBase = GetComponentInParent<EntityBase>();
        AddMouseDownCallBack(onMouseDown);
        AddMouseUpCallBack(onMouseUp);
    }

    void onMouseDown(GameObject obj)
    {
        entityBase?.OnDown();
    }

    void onMouseUp(GameObject obj)
    {
        entityBase?.OnUp();
    }
}
