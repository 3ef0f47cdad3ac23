/*
 * Drives the overhead battle widget for one unit in combat. SetData sorts the role into player,
 * player's pet or enemy, using the battle mode and the account-to-index table, then fills the
 * level texts, name, HP and MP bars and the four-element rings, and picks the name colours. Each
 * bar and ring is written to both the plain widgets and their max-prefixed copies, so the two sets
 * always show the same values. SelectRole keeps one selected unit at a time through
 * BattleDataHolder.LastUnit and a looping pointer tween, and OnDestroy releases that tween and the
 * bubble timer.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using System.Linq;
using Hotfix;
using Utility;
using TMPro;

/// <summary>
/// 战斗单位UI
/// </summary>
public class BattleUnitUI : EntityUIBase
{

    //玩家颜色
    Color playerNameColor  = new Color(0.21176471f, 0.99215686f, 1f, 1f);
    //其他人颜色
    Color otherNameColor   = Color.white;
    //玩家描边颜色
    Color playerOutLineColor = new Color(0.047058824f, 0.29803923f, 0.34509805f, 1f);
    //敌人颜色
    Color emenyNameColor   = new Color(1f, 0.34901962f, 0.1764706f, 1f);
    //敌人描边颜色
    Color emenyOutLineColor = new Color(0.2627451f, 0.050980393f, 0f, 1f);


    /// <summary>
    /// Current-HP bars. SetHp writes one value to the player bar, the enemy bar and their
    /// max-prefixed copies, so all four stay in step, and SetSliderEnabled decides which area is
    /// visible.
    /// </summary>
    public Slider hpSlider;
    public Slider mpSlider;
    public Slider enemeyHpSlider;

    public Slider maxhpSlider;
    public Slider maxmpSlider;
    public Slider maxenemeyHpSlider;

    public GameObject max1Obj;
    public GameObject max2Obj;
    public GameObject min1Obj;
    public GameObject min2Obj;

    public TextMeshProUGUI playerHp;
    public TextMeshProUGUI playerMp;
    public TextMeshProUGUI enemeyHp;

    /// <summary>
    /// Only one of these two areas is active at a time, chosen by isEmeny in SetSliderEnabled.
    /// </summary>
    public GameObject playerArea;
    public GameObject enemyArea;

    public TextMeshProUGUI m_Level1;
    public TextMeshProUGUI m_Level2;
    public TextMeshProUGUI m_maxLevel1;
    public TextMeshProUGUI m_maxLevel2;
    public TextMeshProUGUI m_Txt_AutoTarget;

    /// <summary>
    /// Element ring segments, used as radial fills. Each fill is the element's value out of 100,
    /// and each segment is rotated to start where the one before it ended.
    /// </summary>
    public UnityEngine.UI.Image PlayerFire;
    public UnityEngine.UI.Image PlayerLand;
    public UnityEngine.UI.Image PlayerWater;
    public UnityEngine.UI.Image PlayerWind;

    public UnityEngine.UI.Image EnemyFire;
    public UnityEngine.UI.Image EnemyLand;
    public UnityEngine.UI.Image EnemyWater;
    public UnityEngine.UI.Image EnemyWind;

    public UnityEngine.UI.Image maxPlayerFire;
    public UnityEngine.UI.Image maxPlayerLand;
    public UnityEngine.UI.Image maxPlayerWater;
    public UnityEngine.UI.Image maxPlayerWind;

    public UnityEngine.UI.Image maxEnemyFire;
    public UnityEngine.UI.Image maxEnemyLand;
    public UnityEngine.UI.Image maxEnemyWater;
    public UnityEngine.UI.Image maxEnemyWind;
    public GameObject m_Obj_Round;
    public GameObject m_Obj_Round1;
    public GameObject m_Obj_Round2;
    public GameObject m_Obj_AutoTarget;

    public Image battleIndeximg;
    public bool hasRidePet { get; private set; }
    /// <summary>
    /// These flags are set by SetData, and each call first resets them to false. On the non-watch
    /// path, isPlayer and isPlayerPet can both end up true, because each account entry in the loop
    /// may set either one.
    /// </summary>
    public bool isPlayer { get; private set; }
    public bool isPlayerPet { get; private set; }
    public bool isEmeny { get; private set; }
    [SerializeField]
    Image SelectPointer;

    [SerializeField]
    GameObject skillNameBack;
    [SerializeField]
    TextMeshProUGUI skillNameText;

    /// <summary>
    /// This flag gates hideBattleMore: battleIndeximg is shown only while it is true.
    /// </summary>
    [HideInInspector]
    public bool HasSecondAction { get; set; }

    public FrameItem FrameItem;
    /// <summary>
    /// 长按条
    /// </summary>
    public Slider LongPressAnimation;

    public Image PetMutation;

    /// <summary>
    /// Holds the endless bobbing tween of the selection pointer. It is killed and nulled on
    /// deselect and in OnDestroy, so a unit never runs two pointer tweens at once.
    /// </summary>
    Tween m_SelectTween;

    /// <summary>
    /// Flashes a skill name. Any running colour tween on the background is killed and the colour
    /// reset to opaque white, so a repeated call starts over. One second later the callback starts
    /// a 0.5 s fade to clear and deactivates the panel.
    /// </summary>
    public void ShowSkillName(string skill)
    {

        // Needs a child named "bg" under skillNameBack, or GetComponent runs on a null transform.
        Image img = skillNameBack.transform.Find("bg").GetComponent<Image>();
        skillNameText.text = skill;
        img.DOKill();
        img.color = Color.white;
        skillNameBack.SetActive(true);
        CommonUtils.DelaySecondDoAction(1.0f, () =>
        {
            img.DOColor(Color.clear, 0.5f);
            skillNameBack.SetActive(false);
        });

    }

    /// <summary>
    /// 设置当前的血量滑动条
    /// </summary>
    public BattleUnitUI SetHp(int hp, bool isShowHp)
    {
        hpSlider.value = enemeyHpSlider.value = hp;
        maxhpSlider.value = maxenemeyHpSlider.value = hp;
        if (isShowHp)
        {
            // The text reads maxHpValue, which is cached by SetMaxHp, so SetMaxHp must run first.
            // For example, SetMaxHp(500) then SetHp(320, true) shows "320/500".
            playerHp.text = enemeyHp.text = string.Format("{0}/{1}", hp, maxHpValue);
        }
        else
        {
            // SetData passes IsPlayerSide here, so units that are not on the player side show bars
            // with no numbers.
            playerHp.text = enemeyHp.text = "";
        }
        return this;
    }
    /// <summary>
    /// 设置最大血量
    /// </summary>
    public BattleUnitUI SetMaxHp(int maxHp)
    {
        hpSlider.maxValue = enemeyHpSlider.maxValue = maxHp;
        maxhpSlider.maxValue = maxenemeyHpSlider.maxValue = maxHp;
        maxHpValue = maxHp;
        return this;
    }

    /// <summary>
    /// 设置当前魔法
    /// </summary>
    public BattleUnitUI SetMp(int mp, bool isShowMp)
    {
        // MP has no enemy bar; only the player bar and its max copy are set.
        mpSlider.value = mp;
        maxmpSlider.value = mp;
        if (isShowMp)
        {
            playerMp.text = string.Format("{0}/{1}", mp,maxMpValue);
        }
        else
        {
            playerMp.text = "";
        }
        return this;

    }


    /// <summary>
    /// These caches are used only to build the "cur/max" text in SetHp and SetMp.
    /// </summary>
    int maxHpValue;
    int maxMpValue;
    /// <summary>
    /// 设置最大魔法值
    /// </summary>
    public BattleUnitUI SetMaxMp(int maxMp)
    {
        mpSlider.maxValue = maxMp;
        maxmpSlider.maxValue = maxMp;
        maxMpValue = maxMp;
        return this;
    }

    /// <summary>
    /// 设置滑动条显示与隐藏
    /// </summary>
    public BattleUnitUI SetSliderEnabled(bool enabled)
    {
        // Depends on isEmeny, so it gives the right area only after SetData has classified the
        // unit. When enabled is false, both areas are hidden.
        playerArea.SetActive(enabled && !isEmeny);
        enemyArea.gameObject.SetActive(enabled && isEmeny);
        return this;
    }

    /// <summary>
    /// Builds a pie of the four elements in the order fire, land, water, wind. Worked example: fire
    /// 30, land 0, water 50, wind 20. Fire fills 0.3 from angle 0, giving startAngle 108. Land is
    /// skipped. Water fills 0.5 and is rotated by -108, giving startAngle 288. Wind fills 0.2 and
    /// is rotated by -288, which closes the circle.
    /// </summary>
    public void SetPlayerAttr(int fire, int land, int water, int wind)
    {
        // All fills are cleared first, so an element that is now zero does not keep its fill from
        // the last call. A skipped element keeps its old rotation, but with a fill of zero it
        // draws nothing.
        maxPlayerFire.fillAmount = 0;
        maxPlayerLand.fillAmount = 0;
        maxPlayerWater.fillAmount = 0;
        maxPlayerWind.fillAmount = 0;
        
        PlayerFire.fillAmount = 0;
        PlayerLand.fillAmount = 0;
        PlayerWater.fillAmount = 0;
        PlayerWind.fillAmount = 0;

        // This is the running angle in degrees where the next segment starts. Wind comes last, so
        // nothing is added after it.
        float startAngle = 0f;
        if (fire > 0)
        {
            maxPlayerFire.fillAmount = PlayerFire.fillAmount = (fire / 100f);
            startAngle += PlayerFire.fillAmount * 360;
        }

        if (land > 0)
        {
            maxPlayerLand.fillAmount = PlayerLand.fillAmount = (land / 100f);
            maxPlayerLand.transform.localRotation = PlayerLand.transform.localRotation = Quaternion.Euler(0, 0, -startAngle);
            startAngle += PlayerLand.fillAmount * 360;
        }

        if (water > 0)
        {
            maxPlayerWater.fillAmount = PlayerWater.fillAmount = (water / 100f);
            maxPlayerWater.transform.localRotation = PlayerWater.transform.localRotation = Quaternion.Euler(0, 0, -startAngle);
            startAngle += PlayerWater.fillAmount * 360;
        }
        if (wind > 0)
        {
            maxPlayerWind.fillAmount = PlayerWind.fillAmount = (wind / 100f);
            maxPlayerWind.transform.localRotation = PlayerWind.transform.localRotation = Quaternion.Euler(0, 0, -startAngle);
        }
        
    }

    /// <summary>
    /// Applies the same pie layout to the enemy rings. SetData calls this and SetPlayerAttr with
    /// the same values, so both rings always match.
    /// </summary>
    public void SetEnemeyAttr(int fire, int land, int water, int wind)
    {
        EnemyFire.fillAmount = 0;
        EnemyLand.fillAmount = 0;
        EnemyWater.fillAmount = 0;
        EnemyWind.fillAmount = 0;

        maxEnemyFire.fillAmount = 0;
        maxEnemyLand.fillAmount = 0;
        maxEnemyWater.fillAmount = 0;
        maxEnemyWind.fillAmount = 0;

        float startAngle = 0;

        if (fire > 0)
        {
            maxEnemyFire.fillAmount = EnemyFire.fillAmount = (fire / 100f);
            startAngle += EnemyFire.fillAmount*360;
        }
        if (land > 0)
        {
            maxEnemyLand.fillAmount = EnemyLand.fillAmount = (land / 100f);
            maxEnemyLand.transform.localRotation = EnemyLand.transform.localRotation = Quaternion.Euler(0, 0, -startAngle);
            startAngle += EnemyLand.fillAmount * 360;
        }

        if (water > 0)
        {
            maxEnemyWater.fillAmount = EnemyWater.fillAmount = (water / 100f);
            maxEnemyWater.transform.localRotation = EnemyWater.transform.localRotation = Quaternion.Euler(0, 0, -startAngle);
            startAngle += EnemyWater.fillAmount * 360;
        }
        if (wind > 0)
        {
            maxEnemyWind.fillAmount = EnemyWind.fillAmount = (wind / 100f);
            maxEnemyWind.transform.localRotation = EnemyWind.transform.localRotation = Quaternion.Euler(0, 0, -startAngle);
        }
    }

    /// <summary>
    /// Despite its name, this activates battleIndeximg, and only when HasSecondAction is set;
    /// showBattleMore deactivates it without any check.
    /// </summary>
    public void hideBattleMore()
    {
        if (HasSecondAction)
            battleIndeximg.gameObject.SetActive(true);
    }
    public void showBattleMore()
    {
        battleIndeximg.gameObject.SetActive(false);
    }

    /// <summary>
    /// 选择角色
    /// </summary>
    public void SelectRole(bool selected)
    {
        // Selecting first deselects the previous LastUnit, even in auto battle. In auto battle
        // this unit is not recorded and no pointer or round marker is shown, so nothing stays
        // selected.
        if (selected)
        {
            if (BattleDataHolder.LastUnit != null)
            {
                // If LastUnit is this same unit, this kills its current pointer tween before a new
                // one is created below, so tweens never pile up.
                BattleDataHolder.LastUnit.SelectRole(false);
            }
            if (!Manager<BattleManager>.Instance.IsAutoBattle)
            {
                BattleDataHolder.LastUnit = this;
                PlayerData data = PlayerDataHolder.GetPlayerFromUid(BattleDataHolder.CurrentAccount);
                if (data != null)
                {
                    // A battlePetID of -1 picks Round2 if the PlayerActionEnd flag is already
                    // raised and Round1 if not. Any other pet ID, or no player data at all, picks
                    // m_Obj_Round.
                    if (data.battlePetID == -1)
                    {

                        if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
                        {
                            m_Obj_Round.gameObject.SetActive(false);
                            m_Obj_Round1.gameObject.SetActive(false);
                            m_Obj_Round2.gameObject.SetActive(true);

                        }
                        else
                        {
                            m_Obj_Round.gameObject.SetActive(false);
                            m_Obj_Round1.gameObject.SetActive(true);
                            m_Obj_Round2.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        m_Obj_Round.gameObject.SetActive(true);
                        m_Obj_Round1.gameObject.SetActive(false);
                        m_Obj_Round2.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_Obj_Round.gameObject.SetActive(true);
                    m_Obj_Round1.gameObject.SetActive(false);
                    m_Obj_Round2.gameObject.SetActive(false);
                }

                SelectPointer.gameObject.SetActive(true);
                SelectPointer.rectTransform.anchoredPosition = new Vector2(0, 97.3f);
                // The pointer is reset to y 97.3, then moves to 90.2 and back every 0.8 s with no
                // end (-1 loops), until it is killed on deselect.
                m_SelectTween = SelectPointer.rectTransform.DOAnchorPosY(90.2f, 0.8f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
            }
        }
        else
        {
            m_SelectTween?.Kill();
            m_SelectTween = null;
            // The scale is reset so a reused pointer starts at normal size the next time it is
            // shown.
            SelectPointer.transform.localScale = Vector3.one;
            SelectPointer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public BattleUnitUI SetData(BattleRole role)
    {
        BattleRoleData data = role.RoleData;
        isPlayerPet = false;
        isPlayer = false;
        isEmeny = false;
        // In watch mode, side 0 is the player side; indices below 5 are players and the rest are
        // their pets.
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH)
        {
            if ((int)role.Side == 0)
            {
                if (data.Char.Index < 5)
                {
                    isPlayer = true;
                }
                else
                {
                    isPlayerPet = true;
                }
            }
            else
            {
                isEmeny = true;
            }
        }
        else
        {
            // Each account's player index defines where its pet sits. Indices 0–4 pair with
            // index+5, 5–9 with index-5, 10–14 with index+5, and anything else with index-5. For
            // example, a player at 12 has its pet at 17, and a player at 7 has its pet at 2.
            int firstPlayerIndex; string firstAccount = "";
            foreach (var item in BattleRoleContainer.AccountIndexDic)
            {
                // Remembers the first key the enumeration yields; that account's index decides
                // which half counts as the enemy.
                if (string.IsNullOrEmpty(firstAccount))
                    firstAccount = item.Key;
                if (item.Value == data.Char.Index)
                {
                    isPlayer = true;
                }
                else if (item.Value < 5 && item.Value + 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
                else if (item.Value >= 5 && item.Value < 10 && item.Value - 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
                else if (item.Value >= 10 && item.Value < 15 && item.Value + 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
                else if (item.Value - 5 == data.Char.Index)
                {
                    isPlayerPet = true;
                }
            }
            BattleRoleContainer.AccountIndexDic.TryGetValue(firstAccount, out firstPlayerIndex);
            // The battlefield splits at index 10. If the first account sits below 10, units at 10
            // and above are enemies; otherwise units below 10 are. For example, a first account at
            // 12 makes index 3 an enemy.
            isEmeny = firstPlayerIndex < 10 ? data.Char.Index >= 10 : data.Char.Index < 10;
        }

        m_Level1.text = data.Char.Level.ToString();
        m_Level2.text = data.Char.Level.ToString();
        m_maxLevel1.text = data.Char.Level.ToString();
        m_maxLevel2.text = data.Char.Level.ToString();

        SetName(data.Char.Name);
        // The maximums are set before the current values, because SetHp and SetMp format their
        // text with the cached maximums.
        SetMaxHp(data.Char.MaxHp);
        SetHp(data.Char.Hp, Manager<BattleManager>.Instance.IsPlayerSide(role.Side));
        SetMaxMp(data.Char.MaxMp);
        SetMp(data.Char.Mp, Manager<BattleManager>.Instance.IsPlayerSide(role.Side));
        SetPlayerAttr(data.Char.Fire, data.Char.Earth, data.Char.Water, data.Char.Wind);
        SetEnemeyAttr(data.Char.Fire, data.Char.Earth, data.Char.Water, data.Char.Wind);
        // Own units and pets get cyan with a teal outline. Enemies get orange with a dark outline,
        // or red when LevelOneFlag is set. Everyone else gets white, or red with LevelOneFlag;
        // both of these use the player outline.
        if (isPlayer || isPlayerPet)
        {
            SetNameColor(playerNameColor, playerOutLineColor);
        }
        else if(isEmeny)
        {
            if (data.LevelOneFlag)
            {
                SetNameColor(Color.red, playerOutLineColor);
            }
            else
            {
                SetNameColor(emenyNameColor, emenyOutLineColor);
            }
        }
        else
        {
            if (data.LevelOneFlag)
            {
                SetNameColor(Color.red, playerOutLineColor);
            }
            else
            {
                SetNameColor(otherNameColor, playerOutLineColor);
            }
        }

        return this;
    }

    /// <summary>
    /// Types other than 0 and 1 still show the marker but keep whatever text it had before.
    /// </summary>
    public void ShowAutoTarget(bool show, int type = 0)//type 0集火 1护卫
    {
        if (show)
        {
            m_Obj_AutoTarget.gameObject.SetActive(true);
            if(type == 0)
            {
                m_Txt_AutoTarget.text = "集火";
            }else if(type == 1)
            {
                m_Txt_AutoTarget.text = "护卫";
            }
        }
        else
        {
            m_Obj_AutoTarget.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Seconds a chat bubble stays over the unit.
    /// </summary>
    public const float BUBBLE_TIME = 2f;
    /// <summary>
    /// Created on first use and then reused for every later line.
    /// </summary>
    TextMeshProUGUI m_Bubble;
    IDisposable m_BubbleDelay;

    /// <summary>
    /// A line the unit says, over its head for BUBBLE_TIME seconds; a new line replaces the last.
    /// </summary>
    public void ShowBubble(string str)
    {
        if (m_Bubble == null)
        {
            // The bubble is parented to this widget with local coordinates kept, 130 units above
            // its origin.
            var go = new GameObject("Bubble");
            go.transform.SetParent(transform, false);
            go.transform.localPosition = new Vector3(0, 130f, 0);
            m_Bubble = go.AddComponent<TextMeshProUGUI>();
        }
        m_Bubble.text = str;
        m_Bubble.gameObject.SetActive(true);
        // The previous delay handle is disposed before a new BUBBLE_TIME delay starts, so only the
        // newest handle is kept and released in OnDestroy.
        m_BubbleDelay?.Dispose();
        m_BubbleDelay = CommonUtils.DelaySecondDoAction(BUBBLE_TIME, () => m_Bubble.gameObject.SetActive(false));
    }

    /// <summary>
    /// Spawns a map sprite entity at this widget's position plus offset. When animated, it hops 0.2
    /// up over 0.167 s and back (two yoyo loops). It is despawned after duration seconds, 0.6 by
    /// default. Returns this for chaining.
    /// </summary>
    public BattleUnitUI GenerateIcon(uint mapSpriteID, bool animated = false, float duration = 0.6f, Vector3 offset = default(Vector3))
    {
        var entityTransform = EntityFactory.CreateSimpleEntity(mapSpriteID, transform.position + offset);
        if(animated == true)
        {
            entityTransform.DOMoveY(0.2f, 0.167f).SetRelative().SetLoops(2, LoopType.Yoyo);
        }

        CommonUtils.DelaySecondDoAction(duration, () =>
        {
            EntityFactory.Despawn(entityTransform);
        });
        return this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Stops the endless pointer tween and the pending bubble timer, so neither keeps running
        // against a destroyed object.
        m_SelectTween?.Kill();
        m_SelectTween = null;
        m_BubbleDelay?.Dispose();
        m_BubbleDelay = null;
    }
}
