/*
 * Each LateUpdate sets sortingOrder on the child renderers cached at Start, -1 for BACK and 1 for
 * FRONT, so they draw behind or in front of renderers left at the default order of 0.
 */
using UnityEngine;

public class RenderQueueModifier : MonoBehaviour 
{
	public enum RenderType
	{
		FRONT,
		BACK
	}

	public UIWidget m_target;
	public RenderType m_type;

	private Renderer[] _renderers;
	private int _lastQueue = 0;

	void Start () 
	{
		_renderers = GetComponentsInChildren<Renderer>();
	}
	
	void LateUpdate() 
	{

		_lastQueue = (m_type == RenderType.BACK) ? -1 : 1;
	
		foreach(var childRenderer in _renderers)
		{
			childRenderer.sortingOrder = _lastQueue;
		}
	}
}
