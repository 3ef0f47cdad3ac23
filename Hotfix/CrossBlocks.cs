using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle's screen transition: black blocks slide in from both sides in alternating rows
/// until they meet and cover the screen, and slide back out.
/// </summary>
public class CrossBlocks : TransitionEffectBase
{
    private const int Rows = 6;
    private RectTransform[] m_Blocks;

    public override void Init(RectTransform root)
    {
        base.Init(root);
        m_Blocks = new RectTransform[Rows];
        for (int i = 0; i < Rows; i++)
        {
            var block = new GameObject("Block" + i, typeof(RectTransform));
            var rect = block.GetComponent<RectTransform>();
            rect.SetParent(container, false);
            rect.anchorMin = new Vector2(0, i / (float)Rows);
            rect.anchorMax = new Vector2(1, (i + 1) / (float)Rows);
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            block.AddComponent<Image>().color = Color.black;
            m_Blocks[i] = rect;
        }
        container.gameObject.SetActive(false);
    }

    protected override void OnProgress(float cover)
    {
        float width = container.rect.width;
        for (int i = 0; i < Rows; i++)
        {
            // Even rows come from the left, odd rows from the right.
            float side = i % 2 == 0 ? -1 : 1;
            m_Blocks[i].anchoredPosition = new Vector2(side * (1 - cover) * width, 0);
        }
    }

}
