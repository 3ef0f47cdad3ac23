/*
 * Advances a sprite animation by one frame whenever at least 1/frameRate seconds have passed,
 * wrapping to the first frame after the last.
 */
using UnityEngine;

/// <summary>
/// Cycles its SpriteRenderer through a row of sprites at frameRate a second until stopped.
/// </summary>
public class SpriteFrameAnimator : MonoBehaviour
{
    public Sprite[] frames = new Sprite[0];
    public float frameRate = 10f;

    private SpriteRenderer spriteRenderer;
    private bool playing = true;
    private float passTime;
    private int frameIndex;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        if (!playing || frames.Length == 0 || spriteRenderer == null)
        {
            return;
        }
        passTime += Time.deltaTime;
        // Example: at frameRate 10 each frame needs 0.1 s; passTime restarts at zero rather than
        // carrying the surplus over.
        if (passTime < 1f / frameRate)
        {
            return;
        }
        passTime = 0f;
        frameIndex = (frameIndex + 1) % frames.Length;
        spriteRenderer.sprite = frames[frameIndex];
    }

    public void Stop()
    {
        playing = false;
        passTime = 0f;
    }
}
