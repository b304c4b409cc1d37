/*
 * Forwards CancenlPause to the game controller, which it caches on Start, so a call before Start
 * finds it null.
 */
using UnityEngine;

public class PathAnimatorCancenlParse : MonoBehaviour
{

    GameContorller gameContorller = null;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        gameContorller = GameContorller.Instence;
    }

    public void ShowPath_2()
    {
    }

    public void CancenlPause()
    {
        gameContorller.CancenlPause();
    }



}
