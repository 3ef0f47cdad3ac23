/*
 * A UI character display that can turn the model when the character or its ride is clicked. Create
 * takes a pooled or new instance and initialises it on the displayer's character image. It then
 * attaches it to the given entity, or a new ECSEntity, and turns click rotation on by default. The
 * click listener sits on the character and, whenever a ride is created, on the ride object too;
 * OnDestroy removes both.
 */
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// 角色显示
/// </summary>
public class UICharacterDisplay : CharacterDisplaySystem
{
    private bool clickRotate;
    private UIEventTrigger characterEventTrigger;
    private UIEventTrigger rideEventTrigger;

    public static UICharacterDisplay Create(Com_UICharacterDisplay displayer, bool clickRotate = true, ECSEntity entity = null)
    {
        var s = ClassPool.Instance.Pop<UICharacterDisplay>();
        if (s == null)
        {
            s = new UICharacterDisplay();
        }
        s.init(displayer.m_Img_Character.gameObject);
        if (entity == null)
        {
            entity = new ECSEntity();
        }
        entity.AddSystem(s);
        if (clickRotate)
        {
            s.setAutoRotate(true);
        }
        return s;
    }

    private UICharacterDisplay()
    {

    }

    /// <summary>
    /// Returns early when the value is unchanged, so repeating true does not register the listener
    /// twice.
    /// </summary>
    public void SetAutoRotate(bool bl)
    {
        //先进行一次比较，类似于值类型
        if (this.clickRotate == bl)
            return;
        this.setAutoRotate(bl);
    }

    protected override void onRideCreate()
    {
        base.onRideCreate();
        if (this.clickRotate)
        {
            this.updateRideAutoRotate();
        }
    }

    /// <summary>
    /// In 2D mode this returns before clickRotate is stored, so the flag stays false and no
    /// listener is added.
    /// </summary>
    private void setAutoRotate(bool bl)
    {
        //2D系统目前没有翻转功能（没有共同所有的功能需求时，在CharacterDisplaySystem中）
        if (renderModel == ERenderMode.Render2D)
            return;

        this.clickRotate = bl;
        if (this.characterEventTrigger == null)
        {
            this.characterEventTrigger = UIEventTrigger.Get(this.characterGameObject);
        }
        if (this.clickRotate)
        {
            this.characterEventTrigger.AddClickListener(this.onAnimatorClick);
        }
        else
        {
            this.characterEventTrigger.RemoveClickListener(this.onAnimatorClick);
        }
        this.updateRideAutoRotate();
    }

    private void updateRideAutoRotate()
    {
        if (this.rideGameObject != null)
        {
            // Fetches a new trigger when the ride object has been replaced, so the listener
            // follows the current ride.
            if (this.rideEventTrigger == null || this.rideEventTrigger.gameObject != this.rideGameObject)
            {
                this.rideEventTrigger = UIEventTrigger.Get(this.rideGameObject);
            }
            if (this.clickRotate)
            {
                this.rideEventTrigger.AddClickListener(this.onAnimatorClick);
            }
            else
            {
                this.rideEventTrigger.RemoveClickListener(this.onAnimatorClick);
            }
        }
    }

    private void onAnimatorClick(GameObject obj)
    {
        Rotate(true);
        Singleton<AudioUtil>.Instance.PlaySE(51);
    }

    /// <summary>
    /// The base teardown runs first, then both click listeners are removed before their triggers
    /// are dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.clickRotate = false;

        if (this.characterEventTrigger != null)
        {
            this.characterEventTrigger.RemoveClickListener(this.onAnimatorClick);
        }
        if (this.rideEventTrigger != null)
        {
            this.rideEventTrigger.RemoveClickListener(this.onAnimatorClick);
        }
        this.characterEventTrigger = null;
        this.rideEventTrigger = null;
    }
}
