using UnityEngine;

public class falseUIPlayTweenPlayer : MonoBehaviour
{

    private UIPlayTween tweenAnimation;
    [HideInInspector]
    public UITweener tweener;

    public int tweenGroupp;

    [HideInInspector]
    public bool isForward = true;

    [HideInInspector]
    public bool resetTween = true;
    private EventDelegate onComplete;

    void OnEnable()
    {
        // Needs a UIPlayTween on this object or a parent, otherwise the next line throws.
        tweenAnimation = GetComponentInParent<UIPlayTween>();
        // Shares the parent tween, so enabling this selects its group before playing.
        tweenAnimation.tweenGroup = tweenGroupp;
        Play();
    }

    void Play()
    {

        tweenAnimation.Play(isForward);
        // Add event delegate method to execute once animation is complete...
        onComplete = new EventDelegate(this.OnComplete);
        tweenAnimation.onFinished.Add(onComplete);
    }


    void OnComplete()
    {
        // Remove event delegate...
        tweenAnimation.onFinished.Remove(onComplete);
    }

    void OnDisable()
    {
        // Disabling plays the same group in reverse, undoing what OnEnable showed; the group is
        // selected again, as another player may have selected its own since.
        tweenAnimation.tweenGroup = tweenGroupp;
        tweenAnimation.Play(!isForward);
    }


}
