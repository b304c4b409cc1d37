/*
 * Fight event payload: a command, defaulting to PlayEggAnimation, plus an egg ID.
 */
using UnityEngine;

using UnityEngine.Events;

public class EventFightInfo
{
    public EnumFightCMD CMD = EnumFightCMD.PlayEggAnimation;

    public int EggID;
}
