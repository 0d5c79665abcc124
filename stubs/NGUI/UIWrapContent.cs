// Stand-in for NGUI's UIWrapContent: sets its children side by side, itemSize apart.
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	/// <summary>Lays the children out when it starts and each time it is enabled again.</summary>
	void Start()
	{
		SortBasedOnScrollMovement();
	}

	void OnEnable()
	{
		SortBasedOnScrollMovement();
	}

	/// <summary>Active children in hierarchy order, the first at x = 0 and each next one itemSize to the right.</summary>
	void SortBasedOnScrollMovement()
	{
		Transform t = transform;
		int index = 0;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(index * itemSize, 0f, child.localPosition.z);
			index++;
		}
	}
}
