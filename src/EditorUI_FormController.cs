/*
 * Lets a maintainer edit one category at a time: while the component is enabled, each
 * CE_Event.OnSetFormData copies a PuzzleCategoryModel into the fields. Start builds both toggle
 * rows from enum names, so a toggle's index is the enum's int value in both directions. Call
 * ValidateData before GetAndLoadData: only ValidateData reports bad input, through txtInfo and
 * isValidData, while GetAndLoadData parses the reward fields with int.Parse and fails on text that
 * ValidateData rejects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The category form of the editor: shows the category sent by CE_Event.OnSetFormData and writes
/// its fields back into a category on save.
/// </summary>
public class EditorUI_FormController : MonoBehaviour
{
	public InputField category_id;
	public InputField category_name;
	public InputField category_description;
	public EditorUI_ToggleTypes category_type;
	public InputField start_time;
	public InputField end_time;
	public EditorUI_ToggleTypes unlock_type;
	public InputField unlock_value;
	public InputField reward_hint;
	public InputField reward_keys;
	public InputField reward_custom;
	public InputField sponsor_name;
	public InputField url_header;
	public InputField url_bg;
	public Text txtInfo;

	public bool isValidData;

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable means a disabled or destroyed form no longer
	/// receives category data from the static event.
	/// </summary>
	private void OnEnable()
	{
		CE_Event.OnSetFormDataE += SetFormData;
	}

	private void OnDisable()
	{
		CE_Event.OnSetFormDataE -= SetFormData;
	}

	void Start()
	{
		// Button i is labelled with the enum's name i, so pressing it sets typeIndex to that enum
		// value. The empty callback means a press only changes typeIndex.
		category_type.InitializeToggle(new List<string>(Enum.GetNames(typeof(CATEGORY_TYPE))), () => { });
		unlock_type.InitializeToggle(new List<string>(Enum.GetNames(typeof(CATEGORY_UNLOCK_TYPE))), () => { });
	}

	/// <summary>
	/// Reward hint and keys are ints and are shown as text. GetAndLoadData and ValidateData later
	/// parse that text back.
	/// </summary>
	private void SetFormData(int index, PuzzleCategoryModel data, string filename)
	{
		category_id.text = data.category_id;
		category_name.text = data.category_name;
		category_description.text = data.category_description;
		category_type.SetToggle((int)data.category_type);
		start_time.text = data.category_start_time;
		end_time.text = data.category_end_time;
		unlock_type.SetToggle((int)data.category_unlock.unlock_type);
		unlock_value.text = data.category_unlock.unlock_value;
		reward_hint.text = data.category_completed_reward.hint.ToString();
		reward_keys.text = data.category_completed_reward.keys.ToString();
		reward_custom.text = data.category_completed_reward.customReward;
		sponsor_name.text = data.sponsor_banner.sponsor_name;
		url_header.text = data.sponsor_banner.url_header;
		url_bg.text = data.sponsor_banner.url_bg;
	}

	/// <summary>
	/// The checks run in order and only the first failure is shown. With both id and name empty,
	/// the message is just "category_id is empty". TryParse checks only that the text parses: "12"
	/// passes, while "" or "1.5" fails. The parsed number is thrown away.
	/// </summary>
	public void ValidateData()
	{
		int number;
		isValidData = false;
		if (string.IsNullOrEmpty(category_id.text))
		{
			txtInfo.text = "category_id is empty";
		}
		else if (string.IsNullOrEmpty(category_name.text))
		{
			txtInfo.text = "category_name is empty";
		}
		else if (!int.TryParse(reward_hint.text, out number) || !int.TryParse(reward_keys.text, out number))
		{
			txtInfo.text = "reward must be a number";
		}
		else
		{
			txtInfo.text = "data valid";
			isValidData = true;
		}
	}

	/// <summary>
	/// The id is written straight to the field; the other values go through the model's setters.
	/// The toggles' typeIndex is cast back to the enums, so 2 becomes CATEGORY_TYPE.EVENT.
	/// </summary>
	public void GetAndLoadData(PuzzleCategoryModel data)
	{
		data.category_id = category_id.text;
		data.SetBasicData(category_name.text, category_description.text, (CATEGORY_TYPE)category_type.typeIndex, start_time.text, end_time.text);
		data.SetUnlockMethod((CATEGORY_UNLOCK_TYPE)unlock_type.typeIndex, unlock_value.text);
		data.SetReward(int.Parse(reward_hint.text), int.Parse(reward_keys.text), reward_custom.text);
		data.SetBanner(sponsor_name.text, url_header.text, url_bg.text);
	}
}
