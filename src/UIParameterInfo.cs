/*
 * GameUIEvent payload. Listeners compare ButtonCMD against the AppConfig button constants.
 */
using UnityEngine;

public class UIParameterInfo
{
    public int ButtonCMD
    {
        set;
        get;
    }
}
