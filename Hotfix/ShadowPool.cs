using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Afterimages of a moving figure: a copy of its current sprite left at its place, fading out over
/// the given seconds; the copies are reused.
/// </summary>
public class ShadowPool : MonoSingleton<ShadowPool>
{
    private readonly Stack<SpriteRenderer> m_Free = new Stack<SpriteRenderer>();

    public SpriteRenderer GetFromPool(RenderSystem render, float duration)
    {
        var source = render?.entity?.GetSystem<GameObjectSystem>(false);
        if (source == null)
        {
            return null;
        }
        SpriteRenderer shadow = m_Free.Count > 0 ? m_Free.Pop() : new GameObject("Shadow").AddComponent<SpriteRenderer>();
        shadow.gameObject.SetActive(true);
        shadow.transform.SetParent(transform, false);
        shadow.transform.position = source.transform.position;
        shadow.transform.localScale = source.transform.lossyScale;
        shadow.sprite = render.GetSprite();
        shadow.flipX = render.FlipX;
        Color color = render.GetRenderColor();
        shadow.color = color;
        color.a = 0f;
        DOTween.To(() => shadow.color, c => shadow.color = c, color, duration).OnComplete(() => Recycle(shadow));
        return shadow;
    }

    private void Recycle(SpriteRenderer shadow)
    {
        if (!shadow)
        {
            return;
        }
        shadow.gameObject.SetActive(false);
        m_Free.Push(shadow);
    }
}
