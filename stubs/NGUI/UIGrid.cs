// Stand-in for NGUI's UIGrid: lays its children out in rows or columns of fixed-size cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	/// <summary>Horizontal fills a row left to right, then the next row down; Vertical fills a column downward.</summary>
	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Cells per row (Horizontal) or per column (Vertical); 0 means no limit.</summary>
	public int maxPerLine = 0;
	public bool hideInactive = true;

	/// <summary>Lays out on its first frame, and again each time it is enabled, then turns itself off.</summary>
	void Start()
	{
		Reposition();
		enabled = false;
	}

	void Update()
	{
		Reposition();
		enabled = false;
	}

	/// <summary>Children in hierarchy order, the inactive ones left out when hideInactive.</summary>
	List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (hideInactive && !child.gameObject.activeSelf) continue;
			list.Add(child);
		}
		return list;
	}

	/// <summary>Puts the first child at the origin and each next one a cell further on (y grows downward as -y).</summary>
	public void Reposition()
	{
		List<Transform> children = GetChildList();
		int line = 0;
		int slot = 0;
		for (int i = 0; i < children.Count; i++)
		{
			Transform child = children[i];
			float z = child.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
				child.localPosition = new Vector3(cellWidth * slot, -cellHeight * line, z);
			else
				child.localPosition = new Vector3(cellWidth * line, -cellHeight * slot, z);

			slot++;
			if (maxPerLine > 0 && slot >= maxPerLine)
			{
				slot = 0;
				line++;
			}
		}
	}
}
