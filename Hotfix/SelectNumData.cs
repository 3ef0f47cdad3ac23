using System;

/// <summary>
/// What SelectNumPanel shows: its title, the starting number, the texts beside the number, the
/// largest number allowed and the callback that receives the confirmed number.
/// </summary>
public class SelectNumData
{
    public string title;
    public string defaultnum;
    public string numtext;
    public string message;
    public int maxItemNum;
    public Action<int> _callback;
}
