using UnityEngine;

/// <summary>
/// The state marks over a battle unit (on its entity's prefab): one abnormal-state effect at a
/// time, the reverse mark, and the dead mark. Each is a looping effect parented to this object.
/// </summary>
public class DebuffEffectManager : MonoBehaviour
{
    // Animation data of the marks (guessed next to the abnormal-state ids 110075-110080 that
    // BattleProcesser names).
    public const uint DEAD_EFFECT = 110081u;
    public const uint REVERSE_EFFECT = 110082u;
    public const uint FIELD_EARTH = 110083u;
    public const uint FIELD_WATER = 110084u;
    public const uint FIELD_FIRE = 110085u;
    public const uint FIELD_WIND = 110086u;

    private EffectEntityBase m_NormalEffect;
    private EffectEntityBase m_ReverseEffect;
    private EffectEntityBase m_DeadEffect;

    public uint NormalEffectNo { get; private set; }

    public void Init(BattleRole role)
    {
        ClearAllEffect();
    }

    /// <summary>
    /// Map sprite of the battle field's element cloud; 0 for a field with no element.
    /// </summary>
    public static uint GetPropertySpriteNo(BC_FIELD_FLAG flag)
    {
        if (flag.HasFlag(BC_FIELD_FLAG.EARTH)) return FIELD_EARTH;
        if (flag.HasFlag(BC_FIELD_FLAG.WATER)) return FIELD_WATER;
        if (flag.HasFlag(BC_FIELD_FLAG.FIRE)) return FIELD_FIRE;
        if (flag.HasFlag(BC_FIELD_FLAG.WIND)) return FIELD_WIND;
        return 0;
    }

    private EffectEntityBase ShowEffect(uint effectNo)
    {
        var effect = EffectFactory.Spawn<EffectEntity>(transform.position, "Top");
        effect.transform.SetParent(transform, true);
        return effect.SetAnimationDataID(effectNo).SetLoop(true);
    }

    private static void StopEffect(ref EffectEntityBase effect)
    {
        if (effect)
        {
            effect.Stop();
            EffectFactory.Despawn(effect, true);
        }
        effect = null;
    }

    /// <summary>
    /// Shows one abnormal-state mark in place of the last; 0 takes it down.
    /// </summary>
    public void ShowNormalDebuffEffect(uint effectNo)
    {
        if (effectNo == NormalEffectNo && (effectNo == 0 || m_NormalEffect))
        {
            return;
        }
        StopEffect(ref m_NormalEffect);
        NormalEffectNo = effectNo;
        if (effectNo != 0)
        {
            m_NormalEffect = ShowEffect(effectNo);
        }
    }

    public void ClearNormalDebuffEffect()
    {
        ShowNormalDebuffEffect(0);
    }

    public void ShowReverseEffect()
    {
        if (!m_ReverseEffect)
        {
            m_ReverseEffect = ShowEffect(REVERSE_EFFECT);
        }
    }

    /// <summary>
    /// A dead unit shows only the dead mark.
    /// </summary>
    public void ShowDeadEffect()
    {
        ClearNormalDebuffEffect();
        StopEffect(ref m_ReverseEffect);
        if (!m_DeadEffect)
        {
            m_DeadEffect = ShowEffect(DEAD_EFFECT);
        }
    }

    public void ClearAllEffect()
    {
        ClearNormalDebuffEffect();
        StopEffect(ref m_ReverseEffect);
        StopEffect(ref m_DeadEffect);
    }

    private void OnDestroy()
    {
        ClearAllEffect();
    }
}
