// Stand-in for Spine (Spine.Unity.SkeletonGraphic): a UI skeleton; keeps its animation state, draws nothing.
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        private global::Spine.AnimationState animationState;

        /// <summary>The skeleton's animation state, created on first use.</summary>
        public global::Spine.AnimationState AnimationState
        {
            get
            {
                if (animationState == null)
                {
                    animationState = new global::Spine.AnimationState();
                }
                return animationState;
            }
        }
    }
}
