/*
 * Moves a hint particle onto a puzzle letter with a DOTween tween, then deactivates itself and
 * reveals the letter through HintLetter.
 */
using UnityEngine;
using DG.Tweening;

public class HintTrailMover : MonoBehaviour
{
    Ease mEase = Ease.OutSine;

	void Start ()
    {
        try
        {
            // Without a TrailRenderer the property access throws, which the catch logs instead of
            // stopping Start.
            TrailRenderer trail = GetComponent<TrailRenderer>();
            trail.sortingLayerName = "Gameplay"; // particle sorting layer
            trail.sortingOrder = 4; // particle sorting order
        }
        catch(System.Exception e)
        {
            Debug.Log("This Particle Have No Trails " + e);
        }
    }
	
	public void MoveTo(GameplayPuzzleLetter target, float animTime)
    {
        Vector3 _targetPos = target.transform.position;
        _targetPos.z = -5;

        // The tween waits 0.1 seconds and eases out; DisableThis runs only if the tween completes.
        transform.DOMove(target.transform.position, animTime)
            .SetDelay(0.1f)
            .SetEase(mEase)
            .OnComplete(()=>
        {
            DisableThis(target);
        });
    }

    void DisableThis(GameplayPuzzleLetter target)
    {
        this.gameObject.SetActive(false);
        target.HintLetter();
    }
}
