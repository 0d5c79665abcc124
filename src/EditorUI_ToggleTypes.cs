using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of buttons acting as one toggle group; typeIndex is the selected one.
/// </summary>
public class EditorUI_ToggleTypes : MonoBehaviour
{
	public Button togglePrefab;
	public Transform toggleParent;
	public int typeIndex;

	List<Button> toggles = new List<Button>();

	/// <summary>
	/// One button per name; onChanged runs when a press changes the choice.
	/// </summary>
	public void InitializeToggle(List<string> typeNames, Action onChanged)
	{
		for (int i = 0; i < typeNames.Count; i++)
		{
			Button toggle = Instantiate(togglePrefab, toggleParent);
			toggle.gameObject.SetActive(true);
			toggle.name = typeNames[i];
			toggle.GetComponentInChildren<Text>().text = typeNames[i];
			int index = i;
			toggle.onClick.AddListener(() =>
			{
				if (typeIndex != index)
				{
					SetToggle(index);
					onChanged();
				}
			});
			toggles.Add(toggle);
		}
		SetToggle(typeIndex);
	}

	public void SetToggle(int index)
	{
		typeIndex = index;
		for (int i = 0; i < toggles.Count; i++)
		{
			toggles[i].image.color = i == index ? Color.white : Color.grey;
		}
	}
}
