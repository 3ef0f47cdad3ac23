using System;
using System.Collections.Generic;
using cfg;

/// <summary>
/// What MessageClientBoxPanel shows: a message with a list of costs or awards, optionally compared
/// with what the role uid owns or picked one by one. The callback gets the picked index (-1 when
/// none) and whether the role can afford it.
/// </summary>
public class MessageClientData
{
    public string title;
    public string message;
    public string confirmName;
    public string cancelName;
    public List<Award_s> showItem;
    public bool showSelect;
    public bool compare;
    public string uid;
    public Action<int, bool> callback;
}
