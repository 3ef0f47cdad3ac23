using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays one round's action string. The string is a run of commands, fields split by '|': each
/// command starts with its kind ("A" attack or skill, "R" ride) followed by its own fields.
/// runningStatus is shared, so every role coroutine can stop early once playback is stopped.
/// </summary>
public class BattleCommandRunner
{
    public static RunningStatus runningStatus = RunningStatus.Stop;

    public event Action OnStarted;
    public event Action OnCompleted;

    private readonly List<BattleCommandBase> m_Commands = new List<BattleCommandBase>();
    private BattleCommandBase m_Current;

    public int CommandCount => m_Commands.Count;

    /// <summary>
    /// A battle begins: nothing queued, playback allowed.
    /// </summary>
    public void Init()
    {
        m_Commands.Clear();
        m_Current = null;
        runningStatus = RunningStatus.Ready;
    }

    public void ParseCommand(string cmd, Dictionary<int, BattleRole> roles)
    {
        m_Commands.Clear();
        if (string.IsNullOrEmpty(cmd))
        {
            return;
        }
        string[] arr = cmd.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        int index = 0;
        while (index < arr.Length)
        {
            BattleCommandBase command = CreateCommand(arr[index++]);
            if (command == null)
            {
                // An unknown kind has an unknown length: the rest of the string can't be read.
                UnityEngine.Debug.LogError("未知的战斗指令: " + arr[index - 1]);
                break;
            }
            try
            {
                command.Parse(arr, ref index, roles);
            }
            catch (IndexOutOfRangeException)
            {
                UnityEngine.Debug.LogError("战斗指令不完整: " + cmd);
                break;
            }
            m_Commands.Add(command);
        }
    }

    private static BattleCommandBase CreateCommand(string kind)
    {
        switch (kind)
        {
            case "A":
                return new SkillCommand();
            case "R":
                return new RideCommand();
        }
        return null;
    }

    public void Run()
    {
        runningStatus = RunningStatus.Running;
        OnStarted?.Invoke();
    }

    public IEnumerator RunProcess()
    {
        foreach (var command in m_Commands.ToArray())
        {
            if (runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            m_Current = command;
            yield return command.Execute();
        }
        m_Current = null;
        if (runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        m_Commands.Clear();
        runningStatus = RunningStatus.Ready;
        OnCompleted?.Invoke();
    }

    public void Stop()
    {
        runningStatus = RunningStatus.Stop;
        m_Commands.Clear();
        m_Current = null;
    }

    public void SetGlobalTimeScale(float value)
    {
        m_Current?.SetGlobalTimeScale(value);
    }
}
