/*
 * Game-log event payload: an integer command and its log text.
 */
using UnityEngine;

using UnityEngine.Events;

public class SystemCommonEventParameterInfo
{
    public int CMD
    {
        set;
        get;
    }

    public string GameLog
    {
        set;
        get;
    }
}
