// Stand-in for NGUI's NGUIMath: only OverlayPosition, which puts one transform over another.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>Moves trans so that it sits at the same world position as target.</summary>
	public static void OverlayPosition(this Transform trans, Transform target)
	{
		if (trans == null || target == null) return;
		trans.position = target.position;
	}
}
