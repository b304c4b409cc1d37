/*
 * Shows the time-limit object when a GameClick instance exists and the controller is in down mode,
 * then has the game controller set the player's position.
 */
using UnityEngine;

public class MapAnimatorEnd : MonoBehaviour
{
    void Start()
    {
    }
    /// <summary>
    /// 物块进入地图动画结束时调用添加角色对象
    /// </summary>
    public void CraetPlayer()
    {
        if (GameClick.Instence != null)
        {
            if (GameContorller.Instence.IsDownMode)
            {
                GameClick.Instence.LimitTimeObj.SetActive(true);
            }
        }
        if (GameContorller.Instence != null)
        {
          GameContorller.Instence.SetPlayerPst();
        }
    }
}
