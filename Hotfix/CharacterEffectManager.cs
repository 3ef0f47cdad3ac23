using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The marks over a map character (leader, in battle, duel, injury, watching, talking...): one
/// child a kind, shown while its effect value is above 0 and the effect setting is on. A value that
/// is an animation id (100000 and up) plays that animation. The marks sit over the head, under
/// effectRoot; the manager stands on the character itself, where CharacterEntity finds it even
/// while the character's pool is hidden.
/// </summary>
public class CharacterEffectManager : MonoBehaviour
{
    public Transform effectRoot;

    private class EffectState
    {
        public int effect;
        public GameObject go;
        public AnimatorBaseEntity anim;
    }

    private readonly Dictionary<CharacterEffectType, EffectState> effects = new Dictionary<CharacterEffectType, EffectState>();
    private bool allHidden;

    /// <summary>
    /// Shows the kind's mark with its value and arguments; a value of 0 or less takes it away.
    /// </summary>
    public void DoEffect(CharacterEffectType type, int effect, int arg0 = -1, int arg1 = -1, bool isLoop = false)
    {
        if (effect <= 0)
        {
            HideEffect(type);
            return;
        }
        if (!effects.TryGetValue(type, out var state))
        {
            state = new EffectState { go = new GameObject("Effect_" + type) };
            state.go.transform.SetParent(effectRoot, false);
            state.go.AddComponent<Image>();
            effects[type] = state;
        }
        state.effect = effect;
        if (effect >= 100000)
        {
            if (state.anim == null)
            {
                state.anim = new AnimatorBaseEntity(state.go);
            }
            state.anim.Animator.SetAnimId((uint)effect);
            state.anim.Animator.Play(ActionType.Idle, Direction.LeftDown, isLoop, true);
        }
        allHidden = false;
        refresh(state);
    }

    public void HideEffect(CharacterEffectType type)
    {
        if (effects.TryGetValue(type, out var state))
        {
            state.effect = 0;
            refresh(state);
        }
    }

    /// <summary>
    /// Hides every mark but keeps their values, so RefreshEffectSwitch can bring them back.
    /// </summary>
    public void HideAllEffect()
    {
        allHidden = true;
        foreach (var state in effects.Values)
        {
            refresh(state);
        }
    }

    /// <summary>
    /// Takes every mark away.
    /// </summary>
    public void ClearEffect()
    {
        foreach (var state in effects.Values)
        {
            state.anim?.Destroy();
            Destroy(state.go);
        }
        effects.Clear();
        allHidden = false;
    }

    /// <summary>
    /// Shows the marks again as the effect setting says.
    /// </summary>
    public void RefreshEffectSwitch()
    {
        allHidden = false;
        foreach (var state in effects.Values)
        {
            refresh(state);
        }
    }

    /// <summary>
    /// Puts the marks over the character's head (its height is in pixels, 100 a world unit).
    /// </summary>
    public void RefreshPosition()
    {
        var character = GetComponent<CharacterEntity>();
        if (character == null || character.DisplaySys == null)
        {
            return;
        }
        effectRoot.localPosition = new Vector3(0, character.DisplaySys.GetHeight() * 0.01f, effectRoot.localPosition.z);
    }

    private void refresh(EffectState state)
    {
        state.go.SetActive(state.effect > 0 && !allHidden && GameConfig.systemConfig.effectSwitch);
    }

    private void OnDestroy()
    {
        foreach (var state in effects.Values)
        {
            state.anim?.Destroy();
        }
        effects.Clear();
    }
}
