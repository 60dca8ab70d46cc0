// Stand-in for the Spine runtime's skeleton renderer (Spine.Unity.SkeletonGraphic): it draws
// nothing and keeps the animation last set on its own state.
namespace Spine
{
	public class AnimationState
	{
		public string CurrentAnimation { get; private set; }

		public void SetAnimation(int trackIndex, string animationName, bool loop)
		{
			CurrentAnimation = animationName;
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonGraphic : UnityEngine.MonoBehaviour
	{
		AnimationState state;

		public AnimationState AnimationState { get { return state ?? (state = new AnimationState()); } }

		// Each copy gets a state of its own.
		internal override UnityEngine.Component Clone()
		{
			var copy = (SkeletonGraphic)base.Clone();
			copy.state = null;
			return copy;
		}
	}
}
