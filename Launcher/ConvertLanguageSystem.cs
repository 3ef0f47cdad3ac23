/*
 * Singleton that CustomText hands Russian and French strings to, together with a callback that
 * writes the text it receives into the label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ConvertLanguageSystem : Singleton<ConvertLanguageSystem>
{
    public List<string> strList;
    public void EnqueueStringAction(LanguageType type, MonoBehaviour mono, string value, System.Action<string> action)
    {
        
    }
    public void BuildTxt()
    {
        
    }
}
