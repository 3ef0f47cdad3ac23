/*
 * Runs coroutines on a singleton MonoBehaviour under string keys. Starting a coroutine under a key
 * that is already in use stops the old one first, so each key has at most one coroutine. An entry
 * stays in the dictionary after its coroutine finishes and is removed only by StopCoroutineDic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*-----------------------------------------------------
 * function：倒计时功能管理器
 ----------------------------------------------------*/
public class CountDownManager : MonoSingleton<CountDownManager>
{
    //协程保存
    public Dictionary<string, Coroutine> CountDownCoroutineDic = new Dictionary<string, Coroutine>();
    void Start()
    {
    }
    public void StartCoroutineDic(IEnumerator c,string key)
    {
        if (!CountDownCoroutineDic.ContainsKey(key))
        {
            CountDownCoroutineDic.Add(key, StartCoroutine(c));
        }
        else
        {
            // Stopping the old coroutine removes its entry, so the Add below does not throw on a
            // duplicate key.
            StopCoroutineDic(key);
            if (!CountDownCoroutineDic.ContainsKey(key))
            {
                CountDownCoroutineDic.Add(key, StartCoroutine(c));
            }
        }

    }
    public void StopCoroutineDic(string key)
    {
        if (CountDownCoroutineDic.ContainsKey(key))
        {
            StopCoroutine(CountDownCoroutineDic[key]);
            CountDownCoroutineDic.Remove(key);
        }
    }
    void OnDestroy()
    {
        foreach (var coroutine in CountDownCoroutineDic.Values)
        {
            StopCoroutine(coroutine);
        }
    }
   
}
