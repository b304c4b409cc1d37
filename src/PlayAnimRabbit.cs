using UnityEngine;
using Spine.Unity;

/// <summary>
/// Plays the character's Spine animations by name.
/// </summary>
public class PlayAnimRabbit : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;

    [Spine.Unity.SpineAnimation]
    public string attackAnimation1 = "Tiao";
    [Spine.Unity.SpineAnimation("DaijI")]
    public string attackAnimation2;
    [Spine.Unity.SpineAnimation]
    public string attackAnimation3 = "ChuSheng";
    [Spine.Unity.SpineAnimation]
    public string attackAnimation4 = "Death";
    [Spine.Unity.SpineAnimation]
    public string attackAnimation5 = "ChuanSong";
    [Spine.Unity.SpineAnimation]
    public string attackAnimation6 = "ChuanSong1";


    Spine.AnimationState spineAnimationState;

    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        spineAnimationState = skeletonAnimation.state;
    }

    /// <summary>
    /// 角色移动动画
    /// </summary>
    public void Play_Move()
    {
        skeletonAnimation.AnimationName = attackAnimation1;
    }

    /// <summary>
    /// 角色站立动画
    /// </summary>
    public void Play_Idle()
    {
        skeletonAnimation.AnimationName = attackAnimation2;
    }

    /// <summary>
    /// 动物出生动画
    /// </summary>
    public void Play_Show()
    {
        if (spineAnimationState != null)
        {
            spineAnimationState.SetAnimation(0, attackAnimation3, false);
            // The handler removes itself when it runs.
            spineAnimationState.Complete += On_CompleteClick;
        }
    }

    /// <summary>
    /// 动物传送动画
    /// </summary>
    public void Play_TpStart()
    {
        if (spineAnimationState != null)
        {
            spineAnimationState.SetAnimation(0, attackAnimation5, false);
            spineAnimationState.Complete += On_CompleteClick;
        }
    }

    public void Play_TpEnd()
    {
        if (spineAnimationState != null)
        {
            spineAnimationState.SetAnimation(0, attackAnimation6, false);
            spineAnimationState.Complete += On_CompleteClick;
        }
    }

    /// <summary>
    /// 死亡动画
    /// </summary>
    public void Play_Death()
    {
        // Unlike the other one-shot clips, this has no null check and needs Start to have run
        // first.
        spineAnimationState.SetAnimation(0, attackAnimation4, false);
        spineAnimationState.Complete += On_CompleteClick;
    }

    private void On_CompleteClick(Spine.TrackEntry trackEntry)
    {
        // Clearing track 0 after a one-shot clip leaves no animation on the track until the next
        // Play call; a looping clip (Play_Move, Play_Idle) that replaced the one-shot keeps playing.
        spineAnimationState.Complete -= On_CompleteClick;
        if (!trackEntry.Loop)
        {
            spineAnimationState.ClearTrack(0);
        }
    }
}
