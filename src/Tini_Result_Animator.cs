/*
 * Each time the object is enabled, plays a random result animation looping on track 0 of the Spine
 * skeleton. Enum names serve as animation names, and any exception is caught and its text stored.
 */
using UnityEngine;
using Spine;

public class Tini_Result_Animator : MonoBehaviour {

	public Spine.Unity.SkeletonAnimation skeletonAnimation;
	string exceptionMsg;

	public enum RESULT_ANIM_NAMES{
		happy01,
		happy02,
		happy03,
		happy05
	}
	public RESULT_ANIM_NAMES targetAnim;
	void OnEnable () {
		try {
			targetAnim = (RESULT_ANIM_NAMES)UnityEngine.Random.Range (0, System.Enum.GetNames (typeof(RESULT_ANIM_NAMES)).Length);
			skeletonAnimation.state.SetAnimation (0, targetAnim.ToString (), true);

		} catch (System.Exception e) {
			exceptionMsg= e.ToString ();
		}
	}
	

}
