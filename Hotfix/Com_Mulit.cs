/*
 * Shows up to five player heads taken from Manager<TeamManager>.Instance.MultiInfo, keeps one of
 * them selected and reports the selected uid through the callback given to Init or
 * InitByPlayerTrade. Both entry points fill m_Players and bind each entry to the slot with the
 * same index in m_Coms. They then select a slot by invoking its button, so each selection runs
 * through the listener built in OnInit. That listener calls OnClickMulit and, unless m_IsDipatch
 * is set, dispatches CHANGE_PLAYER on RoleManager's event, which other instances handle in OnEvent
 * to select the same uid. The switch button flips two DOTween rotations; InitGeneralObjects must
 * run before either entry point, and ClearGeneralObjects undoes it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Hotfix.Core;
using Unity;
using UnityEngine;
using UnityEngine.UI;

public class Com_Mulit : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_mulit.prefab";

    #region 自动生成, 请勿更改

    public ReferenceCollector collector;

    public RectTransform m_Tran_Main;
    public RectTransform m_Tran_MulitPlayers;
    public Com_PlayerMulit m_Com_PlayerMulit1;
    public Com_PlayerMulit m_Com_PlayerMulit2;
    public Com_PlayerMulit m_Com_PlayerMulit3;
    public Com_PlayerMulit m_Com_PlayerMulit4;
    public Com_PlayerMulit m_Com_PlayerMulit5;
    public CustomButton m_Btn_Switch;
    public Image m_Img_Add;

    #endregion 自动生成, 请勿更改

    /// <summary>
    /// The five slot wrappers in order; Init and InitByPlayerTrade show m_Players[i] in m_Coms[i],
    /// so the two are indexed together.
    /// </summary>
    private Com_PlayerMulit[] m_Coms;
    private List<Proto_PlayerInfo> m_Players;
    /// <summary>
    /// True only while Init invokes a slot click, so OnClickMulit leaves
    /// PlayerDataHolder.SelectPlayerUid as it is instead of overwriting it with the clicked slot's
    /// uid.
    /// </summary>
    private bool m_Flag;
    /// <summary>
    /// Selection marker of the current slot; OnClickMulit turns it off before showing the new one.
    /// </summary>
    private GameObject m_Select;
    private Action<string> m_Callback;
    /// <summary>
    /// Rotation of m_Img_Add, created paused with auto-kill off so it survives completion and can
    /// be replayed in either direction; its isBackwards flag is the state OnClickSwitch reads.
    /// </summary>
    private Tweener m_TweenAdd;
    private Tweener m_HeadMove;
    /// <summary>
    /// Slot selected before the current one; ReturnLastSelect goes back to it.
    /// </summary>
    private int m_LastSelectIndex;
    private int m_NowSelectIndex;
    private MEventHandle m_Handle;
    /// <summary>
    /// Set while OnEvent replays a click so the button listener does not dispatch CHANGE_PLAYER
    /// again; without it two instances would keep re-dispatching to each other.
    /// </summary>
    private bool m_IsDipatch;

    /// <summary>
    /// Handles CHANGE_PLAYER sent by another instance, which passes its own collector object, so
    /// the hash-code comparison skips this instance's own events; inactive instances ignore it too.
    /// The slot whose uid equals PlayerDataHolder.SelectPlayerUid is clicked with m_IsDipatch set,
    /// and if no slot holds that uid nothing changes.
    /// </summary>
    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.CHANGE_PLAYER)
        {
            if ((_obj as GameObject).GetHashCode() != this.collector.gameObject.GetHashCode() &&
                this.collector.gameObject.activeSelf)
            {
                for (int i = 0; i < this.m_Players.Count; i++)
                {
                    if (this.m_Players[i].Uid == PlayerDataHolder.SelectPlayerUid)
                    {
                        this.m_IsDipatch = true;
                        this.m_Coms[i].Button.onClick.Invoke();
                        this.m_IsDipatch = false;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the slot showing the changed uid, but only with more than one player listed,
    /// matching Init, which hides the strip otherwise; the loop does not stop at the first match.
    /// </summary>
    private void OnPlayerDataChanged(string uid)
    {
        if (m_Players.Count > 1)
        {
            for (int i = 0; i < this.m_Players.Count; i++)
            {
                if (this.m_Players[i].Uid == uid)
                {
                    this.m_Coms[i].SetData(this.m_Players[i]);
                }
            }
        }
    }

    /// <summary>
    /// isBackwards is true after the last play went backwards, including the initial PlayBackwards,
    /// so the first press plays forward and the next reverses it. PlayHeadMove ignores the press
    /// while the head tween is still playing.
    /// </summary>
    private void OnClickSwitch()
    {
        if (this.m_TweenAdd.isBackwards)
        {
            this.m_TweenAdd.PlayForward();
            this.PlayHeadMove();
        }
        else
        {
            this.m_TweenAdd.PlayBackwards();
            this.PlayHeadMove();
        }
    }

    /// <summary>
    /// A non-empty uid replaces the stored selection before the list is built. With isNeedSetPos
    /// false and tweens already created, both rotations keep their current state so a refresh does
    /// not reset them; otherwise they are rebuilt.
    /// </summary>
    public void Init(Action<string> _callback, string uid = "", bool isNeedSetPos = true)
    {
        if (!string.IsNullOrEmpty(uid))
        {
            PlayerDataHolder.SelectPlayerUid = uid;
        }

        if (m_TweenAdd != null && isNeedSetPos)
        {
            this.m_TweenAdd.Kill();
        }

        if (isNeedSetPos || m_TweenAdd == null)
        {
            this.InitHeadMove();
            // Rotates z to -180 - 360 = -540 degrees over 0.292 s; PlayBackwards on the freshly
            // paused tween leaves it at its start but sets isBackwards, so the first OnClickSwitch
            // plays forward.
            this.m_TweenAdd = this.m_Img_Add.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -180 - 360),
                0.292f).SetEase(Ease.Linear).Pause().SetAutoKill(false);
            this.m_TweenAdd.PlayBackwards();
        }

        this.m_Callback = _callback;
        this.m_Players.Clear();
        // Only entries with a non-empty Uid and Online of at least 1 are kept; with no MultiInfo
        // the list stays empty and the single-player branch below runs.
        List<Proto_PlayerInfo> players = new List<Proto_PlayerInfo>();
        if (Manager<TeamManager>.Instance.MultiInfo != null)
        {
            for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
            {
                var pp = Manager<TeamManager>.Instance.MultiInfo.Players[i];
                if (!string.IsNullOrEmpty(pp.Uid) && pp.Online >= 1)
                {
                    players.Add(pp);
                }
            }
        }

        // Two or more online players show the strip; zero or one hides it and the callback gets
        // the stored uid directly.
        if (players.Count > 1)
        {
            // Entries with Online > 0 and Offline == 0 sort before the rest, and ties fall back to
            // ascending CreateTime. Example: A with Offline 0 and CreateTime 5 comes before B with
            // Offline 1 and CreateTime 2. Since the filter already requires Online >= 1, the split
            // comes down to Offline == 0.
            players.Sort((x, y) =>
            {
                if (x.Online > 0 && x.Offline == 0)
                {
                    if (y.Online <= 0 || y.Offline != 0)
                    {
                        return -1;
                    }
                }

                if (x.Online <= 0 || x.Offline != 0)
                {
                    if (y.Online > 0 && y.Offline == 0)
                    {
                        return 1;
                    }
                }

                return x.CreateTime.CompareTo(y.CreateTime);
            });
            for (int i = 0; i < players.Count; i++)
            {
                this.m_Players.Add(players[i]);
            }

            // index stays 0 when no listed uid equals PlayerDataHolder.SelectPlayerUid, so the
            // first slot is selected.
            int index = 0;
            this.collector.gameObject.SetActive(true);
            // All five slots are hidden first so slots beyond the new player count stay hidden.
            for (int i = 0; i < this.m_Coms.Length; i++)
            {
                this.m_Coms[i].SetVisible(false);
            }

            for (int i = 0; i < this.m_Players.Count; i++)
            {
                this.m_Coms[i].SetData(this.m_Players[i]);
                if (this.m_Players[i].Uid == PlayerDataHolder.SelectPlayerUid)
                {
                    index = i;
                }
            }

            // m_Flag keeps the stored selection unchanged during this click; m_IsDipatch is false
            // here, so the listener still dispatches CHANGE_PLAYER to other instances.
            this.m_Flag = true;
            this.m_Coms[index].Button.onClick.Invoke();
            this.m_Flag = false;
        }
        else
        {
            this.collector.gameObject.SetActive(false);
            // m_Players is left empty, so OnPlayerDataChanged has nothing to refresh.
            this.m_Callback?.Invoke(PlayerDataHolder.SelectPlayerUid);
        }
    }

    /// <summary>
    /// Shared end of each selection: updates the stored uid unless m_Flag is set, moves the
    /// selection marker, shifts the current index into m_LastSelectIndex and reports the slot's
    /// uid. Example: selecting slot 2 then slot 0 leaves last = 2 and now = 0.
    /// </summary>
    private void OnClickMulit(int index)
    {
        if (!m_Flag)
        {
            PlayerDataHolder.SelectPlayerUid = this.m_Players[index].Uid;
        }

        if (this.m_Select != null)
        {
            this.m_Select.SetActive(false);
        }

        this.m_LastSelectIndex = this.m_NowSelectIndex;
        this.m_NowSelectIndex = index;
        this.m_Select = this.m_Coms[index].m_Com_PlayerHead.m_Obj_Select;
        this.m_Select.SetActive(true);
        this.m_Callback?.Invoke(this.m_Players[index].Uid);
    }

    /// <summary>
    /// Calls OnClickMulit directly rather than through the button, so no CHANGE_PLAYER is
    /// dispatched. Because the indices shift on each call, two calls in a row switch back and forth
    /// between the same two slots.
    /// </summary>
    public void ReturnLastSelect()
    {
        this.OnClickMulit(this.m_LastSelectIndex);
    }

    /// <summary>
    /// Returns false with the strip hidden when uid is empty, MultiInfo is missing, or that uid is
    /// not listed with Online of at least 1. Unlike Init, the tweens are rebuilt on each successful
    /// call. The main player, when found, goes into slot 0, so the closing click selects it, writes
    /// it to PlayerDataHolder.SelectPlayerUid and dispatches CHANGE_PLAYER.
    /// </summary>
    public bool InitByPlayerTrade(Action<string> _callback, string uid)
    {
        if (string.IsNullOrEmpty(uid) || Manager<TeamManager>.Instance.MultiInfo == null)
        {
            this.collector.gameObject.SetActive(false);
            return false;
        }

        var flag = false;
        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            var pp = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(pp.Uid) && pp.Uid == uid && pp.Online >= 1)
            {
                flag = true;
                break;
            }
        }

        if (!flag)
        {
            this.collector.gameObject.SetActive(false);
            return false;
        }

        if (this.m_TweenAdd != null)
        {
            this.m_TweenAdd.Kill();
        }

        this.InitHeadMove();
        this.m_TweenAdd = this.m_Img_Add.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -180 - 360),
            0.292f).SetEase(Ease.Linear).Pause().SetAutoKill(false);
        this.m_TweenAdd.PlayBackwards();
        this.m_Callback = _callback;
        this.m_Players.Clear();
        // Each loop adds at most one entry, main player first and then the given uid, so m_Players
        // holds at most two.
        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            var pp = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(pp.Uid) && pp.Uid == PlayerDataHolder.MainPlayerUid)
            {
                this.m_Players.Add(pp);
                break;
            }
        }

        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            var pp = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(pp.Uid) && pp.Uid == uid)
            {
                this.m_Players.Add(pp);
                break;
            }
        }

        this.collector.gameObject.SetActive(true);
        for (int i = 0; i < this.m_Coms.Length; i++)
        {
            this.m_Coms[i].SetVisible(false);
        }

        for (int i = 0; i < this.m_Players.Count; i++)
        {
            this.m_Coms[i].SetData(this.m_Players[i]);
        }

        this.m_Coms[0].Button.onClick.Invoke();

        return true;
    }

    /// <summary>
    /// m_Tran_Main turns to local z 90 over 0.333 s with InOutSine, paused with auto-kill off so it
    /// can be replayed; PlayBackwards sets its direction so the first PlayHeadMove plays forward.
    /// </summary>
    private void InitHeadMove()
    {
        var time = 0.333f;
        if (this.m_HeadMove != null)
        {
            this.m_HeadMove.Kill();
            this.m_HeadMove = null;
        }

        this.m_HeadMove = this.m_Tran_Main.DOLocalRotate(new Vector3(0, 0, 90), time).SetEase(Ease.InOutSine).Pause()
            .SetAutoKill(false);
        this.m_HeadMove.PlayBackwards();
    }

    /// <summary>
    /// Acts only when the tween exists and is not mid-play, so presses during the 0.333 s turn are
    /// ignored.
    /// </summary>
    private void PlayHeadMove()
    {
        if (this.m_HeadMove != null && !this.m_HeadMove.IsPlaying())
        {
            if (this.m_HeadMove.isBackwards)
            {
                this.m_HeadMove.PlayForward();
            }
            else
            {
                this.m_HeadMove.PlayBackwards();
            }
        }
    }

    /// <summary>
    /// Runs from InitGeneralObjects after the slot fields are bound, because m_Coms is built from
    /// them; it also creates m_Players, which Init needs.
    /// </summary>
    private void OnInit()
    {
        // The returned handle is what OnClear passes to Remove.
        this.m_Handle = Manager<RoleManager>.Instance.OnEvent.Add(this.OnEvent);
        this.m_Players = new List<Proto_PlayerInfo>();
        this.m_Coms = new Com_PlayerMulit[] { this.m_Com_PlayerMulit1, this.m_Com_PlayerMulit2, this.m_Com_PlayerMulit3,
            this.m_Com_PlayerMulit4, this.m_Com_PlayerMulit5, };
        for (int i = 0; i < this.m_Coms.Length; i++)
        {
            // i1 gives each lambda its own copy; capturing i would share the single loop variable
            // and every listener would receive 5.
            var i1 = i;
            this.m_Coms[i].Button.onClick.AddListener(() =>
            {
                this.OnClickMulit(i1);
                if (!this.m_IsDipatch)
                {
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.CHANGE_PLAYER,
                        this.collector.gameObject);
                }
            });
        }

        this.m_Btn_Switch.onClick.AddListener(this.OnClickSwitch);
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
    }

    /// <summary>
    /// Kills both tweens and removes the RoleManager and PlayerDataHolder subscriptions made in
    /// OnInit, so a cleared instance stops reacting to events.
    /// </summary>
    private void OnClear()
    {
        this.m_IsDipatch = false;
        this.m_Players.Clear();
        this.m_Players = null;
        this.m_Coms = null;
        this.m_Select = null;
        this.m_Callback = null;
        if (this.m_TweenAdd != null)
        {
            this.m_TweenAdd.Kill();
        }

        this.m_TweenAdd = null;
        this.m_LastSelectIndex = 0;
        this.m_NowSelectIndex = 0;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        Manager<RoleManager>.Instance.OnEvent.Remove(this.m_Handle);
        this.m_Handle = null;
        if (this.m_HeadMove != null)
        {
            this.m_HeadMove.Kill();
            this.m_HeadMove = null;
        }
    }

    public string GetResPath() { return RESPATH; }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();

        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// ReferenceMap positions 0 to 8 must match the prefab order; each slot gets a new
    /// Com_PlayerMulit bound to its ExportUI entry. OnInit runs last because it reads the bound
    /// buttons.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var m_Tran_Main_Ref = collector.ReferenceMap[0];
        this.m_Tran_Main = m_Tran_Main_Ref as RectTransform;
        var m_Tran_MulitPlayers_Ref = collector.ReferenceMap[1];
        this.m_Tran_MulitPlayers = m_Tran_MulitPlayers_Ref as RectTransform;
        var m_Com_PlayerMulit1_Ref = collector.ReferenceMap[2];
        var m_Com_PlayerMulit1 = new Com_PlayerMulit();
        m_Com_PlayerMulit1.InitGeneralObjects((m_Com_PlayerMulit1_Ref as ExportUI));
        this.m_Com_PlayerMulit1 = m_Com_PlayerMulit1;
        var m_Com_PlayerMulit2_Ref = collector.ReferenceMap[3];
        var m_Com_PlayerMulit2 = new Com_PlayerMulit();
        m_Com_PlayerMulit2.InitGeneralObjects((m_Com_PlayerMulit2_Ref as ExportUI));
        this.m_Com_PlayerMulit2 = m_Com_PlayerMulit2;
        var m_Com_PlayerMulit3_Ref = collector.ReferenceMap[4];
        var m_Com_PlayerMulit3 = new Com_PlayerMulit();
        m_Com_PlayerMulit3.InitGeneralObjects((m_Com_PlayerMulit3_Ref as ExportUI));
        this.m_Com_PlayerMulit3 = m_Com_PlayerMulit3;
        var m_Com_PlayerMulit4_Ref = collector.ReferenceMap[5];
        var m_Com_PlayerMulit4 = new Com_PlayerMulit();
        m_Com_PlayerMulit4.InitGeneralObjects((m_Com_PlayerMulit4_Ref as ExportUI));
        this.m_Com_PlayerMulit4 = m_Com_PlayerMulit4;
        var m_Com_PlayerMulit5_Ref = collector.ReferenceMap[6];
        var m_Com_PlayerMulit5 = new Com_PlayerMulit();
        m_Com_PlayerMulit5.InitGeneralObjects((m_Com_PlayerMulit5_Ref as ExportUI));
        this.m_Com_PlayerMulit5 = m_Com_PlayerMulit5;
        this.m_Btn_Switch = collector.ReferenceMap[7] as CustomButton;
        this.m_Img_Add = collector.ReferenceMap[8] as Image;
        OnInit();
    }

    /// <summary>
    /// OnClear runs first, while m_Handle and the subscriptions are still set, then each slot
    /// releases its own references.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        this.m_Tran_Main = null;
        this.m_Tran_MulitPlayers = null;
        this.m_Com_PlayerMulit1.ClearGeneralObjects();
        this.m_Com_PlayerMulit1 = null;
        this.m_Com_PlayerMulit2.ClearGeneralObjects();
        this.m_Com_PlayerMulit2 = null;
        this.m_Com_PlayerMulit3.ClearGeneralObjects();
        this.m_Com_PlayerMulit3 = null;
        this.m_Com_PlayerMulit4.ClearGeneralObjects();
        this.m_Com_PlayerMulit4 = null;
        this.m_Com_PlayerMulit5.ClearGeneralObjects();
        this.m_Com_PlayerMulit5 = null;
        this.m_Btn_Switch = null;
        this.m_Img_Add = null;
    }
}
