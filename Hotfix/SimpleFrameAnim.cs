/*
 * Cycles through an array of sprites at a fixed interval and hands each one to a caller-supplied
 * callback instead of setting a renderer itself. Play starts at frame 0, Update wraps the index
 * until Stop is called, and GetPlayTime reports the length of one full cycle.
 */
using System;
using UnityEngine;

public class SimpleFrameAnim : MonoBehaviour
{
    public float frameTimeDelta = 0.06f;
    public Sprite[] frameSprites;
    private bool autoNativeSize;
    private int totalFrameCount;
    private int curFrame;
    private bool isPlaying;
    private float curFrameDelta;
    private Action<Sprite> onSpriteChange;

    public void Play(Action<Sprite> onSpriteChange)
    {
        if (onSpriteChange == null)
        {
            return;
        }
        if (frameSprites == null || frameSprites.Length == 0)
        {
            return;
        }

        this.onSpriteChange = onSpriteChange;
        isPlaying = true;
        totalFrameCount = frameSprites.Length;
        curFrameDelta = 0;
        setFrame(0);
    }

    public float GetPlayTime()
    {
        // With the default 0.06 s and 10 sprites, one cycle lasts 0.6 s.
        return frameTimeDelta * frameSprites.Length;
    }

    public void Stop()
    {
        isPlaying = false;
        onSpriteChange = null;
    }

    private void setFrame(int frame)
    {
        // With 4 sprites, frame 4 wraps to 0; the modulus uses the count captured in Play.
        curFrame = frame % totalFrameCount;
        onSpriteChange.Invoke(frameSprites[curFrame]);
    }

    private void Update()
    {
        if (!isPlaying)
        {
            return;
        }

        curFrameDelta += Time.deltaTime;
        if (curFrameDelta >= frameTimeDelta)
        {
            curFrameDelta -= frameTimeDelta;
            setFrame(++curFrame);
        }
    }

    private void OnDestroy()
    {
        Stop();
        frameSprites = null;
    }
}
