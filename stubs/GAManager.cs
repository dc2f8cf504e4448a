// Stand-in for Google Analytics: design events are written to the console; nothing is sent.
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent(string eventName)
    {
        Debug.Log("GA design event: " + eventName);
    }
}
