// Stand-in for DOTween's DG.Tweening.Ease: the easing curves the project picks.
namespace DG.Tweening
{
	public enum Ease
	{
		InOutCirc,
		OutSine,
		OutBack
	}
}
