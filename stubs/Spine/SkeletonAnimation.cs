// Stand-in for Spine's Spine.Unity.SkeletonAnimation component: holds the AnimationState the game sets animations on.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		// ready from construction, so another component's OnEnable can use it before this one wakes
		public Spine.AnimationState state = new Spine.AnimationState();
	}
}
