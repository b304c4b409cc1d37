// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton whose animation state plays clips by name.
// A non-looping clip raises Complete when it has played one second.
using System;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string Name { get; internal set; }
        public bool Loop { get; internal set; }
        internal float started;
        internal bool completed;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public event TrackEntryDelegate Complete;
        public TrackEntry Current { get; private set; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Current = new TrackEntry { Name = animationName, Loop = loop, started = Time.time };
            return Current;
        }

        public void ClearTrack(int trackIndex) { Current = null; }

        internal void Update()
        {
            TrackEntry e = Current;
            // Unlike Spine, which raises Complete at the clip's real end and again at the end of
            // each loop, this raises it once, one second after the clip starts, and never for a
            // looping clip.
            if (e == null || e.Loop || e.completed || Time.time + 1e-4 < e.started + 1f) return;
            e.completed = true;
            Complete?.Invoke(e);
        }
    }
}

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimation : Attribute
    {
        public SpineAnimation(string startsWith = "") { }
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state = new Spine.AnimationState();

        public string AnimationName
        {
            get { return state.Current?.Name; }
            set { state.SetAnimation(0, value, true); }
        }

        internal override void OnCloned() { state = new Spine.AnimationState(); }

        private void Update() { state.Update(); }
    }
}
