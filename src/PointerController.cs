/*
 * Moves the pointer toward a target by tweening from its current transform, reactivating itself if
 * hidden; Hide tweens toward defaultPosition (its own Transform, set in Start) and then
 * deactivates it.
 */
using UnityEngine;

public class PointerController : MonoBehaviour
{

    public Transform defaultPosition;

    public TweenTransform tweenTransform;


    public void Start()
    {
        defaultPosition = transform;
    }

    public void PointTo(Transform pos)
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }
        tweenTransform.SetStartToCurrentValue();
        tweenTransform.to = pos;
        tweenTransform.Play();
    }

    public void Hide()
    {
        tweenTransform.SetStartToCurrentValue();
        tweenTransform.to = defaultPosition;
        tweenTransform.Play();
        gameObject.SetActive(false);
    }
}
