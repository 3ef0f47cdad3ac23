/*
 * Compiles and evaluates one boolean condition per instance, using the same registration scheme as
 * MissionCondition. It keeps its own static interpreter and variable registry, so registrations
 * made on either class are not visible to the other. Variables must be registered before
 * SetCondition, since their names and types are fixed into the compiled lambda. EvaluateCondition
 * reads every getter again each time it runs. IsVerboseLoggingEnabled is public here, so callers
 * can switch on per-evaluation logging.
 */
using DynamicExpresso;
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// 专为任务步骤设计的条件编译器。
/// 它与全局的 MissionCondition 类类似，但接口更简洁，
/// 只支持一个条件，用于判断当前任务步骤是否应该执行。
/// </summary>
public class MissionStepCondition
{
    /// <summary>
    /// Separate from MissionCondition's interpreter; functions registered there are not available
    /// here.
    /// </summary>
    private static Interpreter interpreter = new Interpreter();
    private static Dictionary<string, (Type type, Func<object> getter)> variableGettersWithType = new Dictionary<string, (Type, Func<object>)>();

    /// <summary>
    /// 是否启用详细的条件评估日志，用于调试。
    /// </summary>
    public static bool IsVerboseLoggingEnabled = false;

    // 这个类只处理单个条件
    private Lambda conditionLambda = null;
    private string conditionExpression = null;

    /// <summary>
    /// 指示是否设置了条件。
    /// </summary>
    public bool HasCondition => conditionLambda != null;

    public static void RegisterVariable<T>(string name, Func<T> valueGetter)
    {
        // A repeated name overwrites the earlier type and getter, and T becomes the type the
        // compiler sees.
        variableGettersWithType[name] = (typeof(T), () => valueGetter());
    }

    public static void RegisterFunction(string name, Delegate function)
    {
        interpreter.SetFunction(name, function);
    }

    public static void ClearAllRegisteredData()
    {
        variableGettersWithType.Clear();
        // Replacing the interpreter drops every function registered before, so they must be
        // registered again.
        interpreter = new Interpreter(); // 重新初始化解释器
        // 调试信息，表示数据已清理
        if (IsVerboseLoggingEnabled) Debug.Log("所有任务通用变量和函数已清理。");
    }

    public void ClearConditions()
    {
        conditionLambda = null;
        // Leaves the stored text as an empty string rather than null.
        conditionExpression = "";
    }

    /// <summary>
    /// Each call replaces the previous condition. A null or empty expression, or one that fails to
    /// compile, leaves no lambda, and EvaluateCondition then returns false.
    /// </summary>
    public void SetCondition(string conditionExpression)
    {
        this.conditionExpression = conditionExpression;
        if (!string.IsNullOrEmpty(conditionExpression))
        {
            var parameters = new List<Parameter>();
            foreach (var kvp in variableGettersWithType)
            {
                parameters.Add(new Parameter(kvp.Key, kvp.Value.type));
            }
            conditionLambda = CompileCondition(conditionExpression, parameters.ToArray());
        }
        else
        {
            conditionLambda = null;
        }
    }

    /// <summary>
    /// 评估当前设置的条件是否满足。
    /// </summary>
    /// <returns>如果条件满足则返回 true，否则返回 false。</returns>
    public bool EvaluateCondition()
    {
        if (!HasCondition)
        {
            return false;
        }

        var parameters = GetCurrentParameters();
        // The result is cast to bool because compilation required a bool return type. Exceptions
        // thrown while the expression runs propagate to the caller.
        bool result = (bool)conditionLambda.Invoke(parameters);
        LogEvaluationData($"条件", conditionExpression, result);
        return result;
    }

    private Parameter[] GetCurrentParameters()
    {
        var parameters = new Parameter[variableGettersWithType.Count];
        int i = 0;
        foreach (var kvp in variableGettersWithType)
        {
            // Each getter runs here, so the condition always sees the values at evaluation time.
            parameters[i] = new Parameter(kvp.Key, kvp.Value.type, kvp.Value.getter.Invoke());
            i++;
        }
        return parameters;
    }

    private Lambda CompileCondition(string expression, Parameter[] parameters)
    {
        try
        {
            return interpreter.Parse(expression, typeof(bool), parameters);
        }
        catch (Exception ex)
        {
            Debug.LogError($"条件表达式 '{expression}' 编译失败。错误信息: {ex.Message}");
            return null;
        }
    }

    private static void LogEvaluationData(string conditionType, string condition, bool result)
    {
        if (!IsVerboseLoggingEnabled) return;

        var logBuilder = new StringBuilder();
        logBuilder.AppendLine($"--- 正在评估{conditionType}: {condition} ---");
        logBuilder.AppendLine($"执行结果: {result}");
        logBuilder.AppendLine("当前变量值:");
        foreach (var entry in variableGettersWithType)
        {
            // Reads every getter a second time, after the condition has already been evaluated.
            var variableValue = entry.Value.getter();
            logBuilder.AppendLine($"  {entry.Key} ({entry.Value.type.Name}) = {variableValue}");
        }
        Debug.Log(logBuilder.ToString());
    }
}
