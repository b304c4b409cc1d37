// The host's Level_01 scene: the main menu.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    private static void BuildLevel01()
    {
        Common();
    }
}
