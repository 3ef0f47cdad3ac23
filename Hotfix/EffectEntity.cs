using System.Collections;
using UnityEngine;

/// <summary>
/// An effect drawn from animation data (SetAnimationDataID): its own render and animator systems,
/// a time scale of its own times the battle's, and a fade out.
/// </summary>
public class EffectEntity : EffectEntityBase
{
    /// <summary>
    /// Length of a run when the animation data gives none.
    /// </summary>
    public const float DEFAULT_DURATION = 1f;

    public RenderSystem renderSys { get; private set; }
    public EffectAnimatorSystem animatorSys { get; private set; }

    private float m_TimeScale = 1f;
    private float m_GlobalTimeScale = 1f;
    private float m_Elapsed;

    private void Awake()
    {
        AddSystem(GameObjectSystem.Create(gameObject));
        renderSys = AddSystem<RenderSystem>();
        animatorSys = AddSystem<EffectAnimatorSystem>();
    }

    public override EffectEntityBase SetAnimationDataID(uint id)
    {
        animatorSys.SetAnimId(id);
        return base.SetAnimationDataID(id);
    }

    public override EffectEntityBase SetAlpha(float value)
    {
        renderSys.SetAlpha(value);
        return base.SetAlpha(value);
    }

    public float Duration
    {
        get
        {
            float duration = animatorSys.GetDuration(0);
            return duration > 0f ? duration : DEFAULT_DURATION;
        }
    }

    public override void Play()
    {
        base.Play();
        m_Elapsed = 0f;
        animatorSys.PlayIdle();
    }

    public void SetTimeScale(float value)
    {
        m_TimeScale = value;
    }

    public void SetGlobalTimeScale(float value)
    {
        m_GlobalTimeScale = value;
    }

    private void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        m_Elapsed += Time.deltaTime * speed * m_TimeScale * m_GlobalTimeScale;
        if (!loop && m_Elapsed >= Duration)
        {
            Stop();
        }
    }

    public IEnumerator FadeOut(float duration)
    {
        float start = alpha;
        float time = 0f;
        while (time < duration)
        {
            time += Time.deltaTime * m_GlobalTimeScale;
            renderSys.SetAlpha(Mathf.Lerp(start, 0f, time / duration));
            yield return null;
        }
        renderSys.SetAlpha(0f);
    }
}

/// <summary>
/// The animator of an effect: a plain animator that also tells the length of an action's run.
/// </summary>
public class EffectAnimatorSystem : AnimatorBaseSystem
{
    /// <summary>
    /// Seconds of one run of the given action (0 is the effect's own, idle, action); 0 when that
    /// action is not the one loaded.
    /// </summary>
    public float GetDuration(int action)
    {
        return (int)curAnimType == action ? GetAnimDuration() : 0f;
    }
}
