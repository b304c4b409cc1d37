/*
 * When its state is entered, runs CancenlPause on the PathAnimatorCancenlParse component on the
 * same object; unlike AnimatorEndNotActive1, the object stays active.
 */
using UnityEngine;
/// <summary>
/// 动画结束就取消暂停
/// </summary>
public class AnimatorEndShowTp : StateMachineBehaviour
{

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        PathAnimatorCancenlParse par = animator.GetComponent<PathAnimatorCancenlParse>();
        par.CancenlPause();

    }

}
