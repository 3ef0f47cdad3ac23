using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public enum TransitionDirection
{
    /// <summary>The cover comes over the screen.</summary>
    In,
    /// <summary>The cover goes away.</summary>
    Out,
}

/// <summary>
/// A screen transition effect played by ScreenTransitionPanel: built once on the panel's root in a
/// container of its own, then played in either direction.
/// </summary>
public abstract class TransitionEffectBase
{
    public RectTransform container;

    public virtual void Init(RectTransform root)
    {
        var obj = new GameObject(GetType().Name, typeof(RectTransform));
        container = obj.GetComponent<RectTransform>();
        container.SetParent(root, false);
        container.anchorMin = Vector2.zero;
        container.anchorMax = Vector2.one;
        container.offsetMin = Vector2.zero;
        container.offsetMax = Vector2.zero;
    }

    /// <summary>
    /// Plays the effect; complete runs when it has finished, progress (if any) gets 0..1 each frame.
    /// </summary>
    public IEnumerator DoTransition(TransitionDirection direction, UnityAction<float> progress, UnityAction complete)
    {
        container.gameObject.SetActive(true);
        float duration = Duration;
        float time = 0;
        while (time < duration)
        {
            time += Time.deltaTime;
            float t = Mathf.Clamp01(time / duration);
            OnProgress(direction == TransitionDirection.In ? t : 1 - t);
            progress?.Invoke(t);
            yield return null;
        }
        OnProgress(direction == TransitionDirection.In ? 1 : 0);
        container.gameObject.SetActive(direction == TransitionDirection.In);
        complete?.Invoke();
    }

    protected virtual float Duration => 0.3f;

    /// <summary>How far the cover is over the screen, 0 (gone) to 1 (covering).</summary>
    protected abstract void OnProgress(float cover);
}
