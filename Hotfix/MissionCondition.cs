/*
 * Compiles boolean condition strings with DynamicExpresso and evaluates them against live game
 * values. Variables (name, declared type and getter) and functions are registered statically and
 * shared by every instance. Each instance keeps its own list of start conditions and a single end
 * condition. Variables must be registered before a condition is added, because compilation
 * declares parameters from whatever is registered at that moment. Evaluation then calls every
 * getter to supply fresh values.
 */
using DynamicExpresso; // 确保已安装 DynamicExpresso NuGet 包
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// 条件编译器，负责将字符串表达式编译为可执行的lambda，并评估条件。
/// </summary>
public class MissionCondition
{
    /// <summary>
    /// Static and shared by all instances and all compiled conditions; ClearAllRegisteredData
    /// replaces it.
    /// </summary>
    private static Interpreter interpreter = new Interpreter();
    // 一次性获取变量值和类型
    private static Dictionary<string, (Type type, Func<object> getter)> variableGettersWithType = new Dictionary<string, (Type, Func<object>)>();
    /// <summary>
    /// 是否启用详细的条件评估日志。在客户端开发时设为 true，在发布时设为 false 以提高性能。
    /// </summary>
    private static bool IsVerboseLoggingEnabled = false;

    // 缓存编译后的条件Lambda委托，避免重复编译，提高性能
    private List<Lambda> startLambdas = new List<Lambda>();
    /// <summary>
    /// Kept parallel to startLambdas, so the same index gives a condition's compiled lambda and its
    /// source text, which the log uses.
    /// </summary>
    private List<string> startConditionExpressions = new List<string>();
    private Lambda endLambda = null; // 结束条件只有一个
    private string endConditionExpression = null;

    /// <summary>
    /// 指示是否存在开始条件。
    /// </summary>
    public bool HasStartCondition => startLambdas.Count > 0;

    /// <summary>
    /// 指示是否存在结束条件。
    /// </summary>
    public bool HasEndCondition => endLambda != null;

    /// <summary>
    /// 注册一个外部变量及其值的获取方式，供条件表达式使用。
    /// 此方法现在会同时存储变量的类型信息。
    /// </summary>
    /// <param name="name">变量名，例如 "MapData.beatenMonsterList"。</param>
    /// <param name="valueGetter">获取变量值的委托，变量类型取自 T。</param>
    public static void RegisterVariable<T>(string name, Func<T> valueGetter)
    {
        // 存储一个元组，其中包含变量的类型和一个包装后的值获取器
        variableGettersWithType[name] = (typeof(T), () => valueGetter());
    }

    /// <summary>
    /// 注册一个外部函数，供条件表达式使用。
    /// </summary>
    /// <param name="name">函数名，例如 "GetMissionState"。</param>
    /// <param name="function">函数的委托。</param>
    public static void RegisterFunction(string name, Delegate function)
    {
        // Functions live inside the interpreter, so only expressions compiled after this call can
        // use them; ClearAllRegisteredData discards them.
        interpreter.SetFunction(name, function);
    }

    /// <summary> 
    /// 清理所有全局注册的变量和函数，用于在切换地图或章节时重置编译器状态。 
    /// </summary> 
    public static void ClearAllRegisteredData()
    {
        variableGettersWithType.Clear();
        // A new interpreter carries none of the functions registered earlier, so they must be
        // registered again.
        interpreter = new Interpreter(); // 重新初始化解释器
    }

    /// <summary>
    /// 添加一个任务开始条件。每次调用都会添加一个新的条件。
    /// </summary>
    /// <param name="conditionExpression">表达式字符串。</param>
    public void AddStartCondition(string conditionExpression)
    {
        // A null or empty expression adds nothing and does not use up an index.
        if (!string.IsNullOrEmpty(conditionExpression))
        {
            var parameters = new List<Parameter>();
            // 从已注册的变量中收集参数
            foreach (var kvp in variableGettersWithType)
            {
                parameters.Add(new Parameter(kvp.Key, kvp.Value.type));
            }

            Lambda lambda = CompileCondition(conditionExpression, parameters.ToArray());
            // A failed compile is logged and skipped, so indices count only successful conditions.
            // For example, adding "a", an invalid "b", then "c" puts "c" at index 1.
            if (lambda != null)
            {
                startLambdas.Add(lambda);
                startConditionExpressions.Add(conditionExpression);
            }
        }
    }

    /// <summary>
    /// 清除所有已添加的条件和其对应的编译结果。
    /// </summary>
    public void ClearConditions()
    {
        startLambdas.Clear();
        startConditionExpressions.Clear();
        endLambda = null;
        endConditionExpression = null;
    }

    /// <summary>
    /// 设置任务结束条件。如果重复调用，会覆盖之前的条件。
    /// </summary>
    /// <param name="conditionExpression">表达式字符串。</param>
    public void SetEndCondition(string conditionExpression)
    {
        // The text is stored even when compiling fails. In that case endLambda is null, so
        // HasEndCondition is false and EvaluateEndCondition returns false.
        endConditionExpression = conditionExpression;
        if (!string.IsNullOrEmpty(conditionExpression))
        {
            var parameters = new List<Parameter>();
            // 从已注册的变量中收集参数
            foreach (var kvp in variableGettersWithType)
            {
                parameters.Add(new Parameter(kvp.Key, kvp.Value.type));
            }
            // 编译并存储为唯一的结束条件
            endLambda = CompileCondition(conditionExpression, parameters.ToArray());
        }
        else
        {
            endLambda = null;
        }
    }

    /// <summary>
    /// 评估指定的开始条件是否满足。
    /// </summary>
    /// <param name="index">要评估的开始条件的索引。</param>
    public bool EvaluateStartCondition(int index)
    {
        // An out-of-range index logs an error and returns false instead of throwing.
        if (index < 0 || index >= startLambdas.Count)
        {
            Debug.LogError($"开始条件索引 {index} 无效。当前条件数量: {startLambdas.Count}");
            return false;
        }

        var parameters = GetCurrentParameters(); // 在评估时获取最新的变量值
        // The cast holds because CompileCondition asks for a bool result. An exception thrown
        // while the expression runs is not caught here.
        bool result = (bool)startLambdas[index].Invoke(parameters);
        LogEvaluationData($"开始条件[{index}]", startConditionExpressions[index], result);
        return result;
    }

    /// <summary>
    /// 评估任务结束条件是否满足。
    /// </summary>
    public bool EvaluateEndCondition()
    {
        if (!HasEndCondition)
        {
            return false;
        }

        var parameters = GetCurrentParameters(); // 在评估时获取最新的变量值
        bool result = (bool)endLambda.Invoke(parameters);
        LogEvaluationData($"结束条件", endConditionExpression, result);
        return result;
    }

    /// <summary>
    /// 获取当前周期内所有已注册变量的最新值。
    /// </summary>
    /// <returns>一个参数数组。</returns>
    private Parameter[] GetCurrentParameters()
    {
        // Builds name, type and current value for every registered variable, calling each getter
        // once per evaluation.
        var parameters = new Parameter[variableGettersWithType.Count];
        int i = 0;
        foreach (var kvp in variableGettersWithType)
        {
            parameters[i] = new Parameter(kvp.Key, kvp.Value.type, kvp.Value.getter.Invoke());
            i++;
        }
        return parameters;
    }

    /// <summary>
    /// 编译条件表达式字符串。
    /// </summary>
    private Lambda CompileCondition(string conditionExpression, Parameter[] parameters)
    {
        try
        {
            // 明确地传入 parameters 数组以供编译器识别变量
            return interpreter.Parse(conditionExpression, typeof(bool), parameters);
        }
        catch (Exception ex)
        {
            Debug.LogError($"条件表达式 '{conditionExpression}' 编译失败。错误信息: {ex.Message}");
            // 编译失败时返回 null
            return null;
        }
    }

    /// <summary>
    /// 输出条件评估的详细日志。
    /// </summary>
    private static void LogEvaluationData(string conditionType, string condition, bool result)
    {
        // 检查全局开关，以避免在发布时产生性能开销
        if (!IsVerboseLoggingEnabled)
        {
            return;
        }

        var logBuilder = new StringBuilder();

        logBuilder.AppendLine($"--- 正在评估{conditionType}: {condition} ---");
        logBuilder.AppendLine($"执行结果: {result}");
        logBuilder.AppendLine("当前变量值:");

        foreach (var entry in variableGettersWithType)
        {
            // Logging calls each getter again after evaluation, so the printed values are read a
            // second time rather than being the ones the condition used.
            var variableValue = entry.Value.getter();
            logBuilder.AppendLine($"  {entry.Key} ({entry.Value.type.Name}) = {variableValue}");
        }

        Debug.Log(logBuilder.ToString());
    }
}
