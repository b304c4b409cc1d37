/*
 * When its state is entered, calls CraetPlayer on the MapAnimatorEnd component that sits beside
 * the animator.
 */
using UnityEngine;
/// <summary>
/// 地图动画结束就创建角色
/// </summary>
public class AnimatorMapEnd : StateMachineBehaviour
{

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        MapAnimatorEnd par = animator.GetComponent<MapAnimatorEnd>();
        par.CraetPlayer();
    }

}
