// Stand-in for the game's analytics wrapper GA_Ctrl (analytics SDK not available here): each event
// is written to the log and nothing is sent.
using UnityEngine;

public static class GA_Ctrl
{
    public static void GA_EVENT(string eventName, object a, object b)
    {
        Debug.Log("GA_EVENT " + eventName + " " + a + " " + b);
    }
}
