// Stand-in for Spine (Spine.AnimationState, TrackEntry): the time scale; animations are not played.
namespace Spine
{
    public class AnimationState
    {
        public float TimeScale { get; set; } = 1f;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return new TrackEntry();
        }
    }

    public class TrackEntry
    {
        internal TrackEntry()
        {
        }
    }
}
