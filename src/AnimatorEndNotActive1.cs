/*
 * When its state is entered, runs CancenlPause on the PathAnimatorCancenlParse component on the
 * same object, then deactivates that object.
 */
using UnityEngine;
/// <summary>
/// 动画结束就隐藏节点
/// </summary>
public class AnimatorEndNotActive1 : StateMachineBehaviour
{

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        PathAnimatorCancenlParse par = animator.GetComponent<PathAnimatorCancenlParse>();
        par.CancenlPause();
        animator.gameObject.SetActive(false);
    }

}
