/*
 * Processor subclass that only passes the game manager to its base constructor.
 */
using UnityEngine;
using Hotfix.Core;


public class ChatProcesser:ProcesserBase
{
    public ChatProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
    {
        
    }

    
}
