/*
 * Builds the puzzle category catalogue. LoadAllPuzzle fills GLOBAL_PUZZLE_DATABASE from the copy
 * saved in MemoryCard or, when none exists, from the bundled text assets. It then fetches the main
 * and event manifests and downloads each listed FILE_ID not yet in the dictionary. Finally it
 * saves the dictionary and rebuilds MainPuzzles and EventPuzzles in manifest order. Start sets the
 * storage keys and base addresses these steps use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MovementEffects;

public class NewPuzzleDatabase : MonoBehaviour
{

	/// <summary>
	/// Bundled entries are keyed by category_id and downloaded ones by FILE_ID; the whole
	/// dictionary is serialized under GlobalPuzzleKey.
	/// </summary>
	public Dictionary<string, PuzzleCategoryModel> GLOBAL_PUZZLE_DATABASE = new Dictionary<string, PuzzleCategoryModel>();

	public TextAsset tutorialPuzzleData;
	public TextAsset[] LocalPuzzleAsset;
	private string GlobalPuzzleKey;
	private string PuzzleDatabaseURL;
	private string PuzzleManifestURL;

	public List<PuzzleManifest> Manifest_Main;
	public List<PuzzleManifest> Manifest_Event;

	private string KeyManifest_Main;
	private string KeyManifest_Event;

	public List<PuzzleCategoryModel> MainPuzzles = new List<PuzzleCategoryModel>();
	public List<PuzzleCategoryModel> EventPuzzles = new List<PuzzleCategoryModel>();


	void Start()
	{
		GlobalPuzzleKey = "GlobalPuzzleKey";
		PuzzleDatabaseURL = "https://cdn.triviagame.example/tts-trivia/Puzzle_Database/";
		PuzzleManifestURL = "https://cdn.triviagame.example/tts-trivia/manifest/";
		KeyManifest_Main = "local_manifest_main";
		KeyManifest_Event = "local_manifest_event";
	}


	void Update()
	{
		// Space starts a full load; 1 calls MemoryCard.DeleteAll and empties the dictionary and
		// both manifests in memory.
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Timing.RunCoroutine(LoadAllPuzzle());
		}

		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			MemoryCard.DeleteAll();
			GLOBAL_PUZZLE_DATABASE = new Dictionary<string, PuzzleCategoryModel>();
			Manifest_Main = new List<PuzzleManifest>();
			Manifest_Event = new List<PuzzleManifest>();
		}
	}


	IEnumerator<float> LoadAllPuzzle()
	{
		// This runs synchronously before the manifest steps, so the dictionary is filled when
		// UpdatePuzzleDatabaseByManifest checks which FILE_IDs are absent.
		LoadMainPuzzle();

		yield return Timing.WaitUntilDone(Timing.RunCoroutine(GetServerManifest()));
		yield return Timing.WaitUntilDone(Timing.RunCoroutine(UpdatePuzzleDatabaseByManifest()));

		MainPuzzles = new List<PuzzleCategoryModel>();
		EventPuzzles = new List<PuzzleCategoryModel>();

		// A listed FILE_ID that is absent, for example when its download failed, is left out.
		for (int i = 0; i < Manifest_Main.Count; i++)
		{
			if (GLOBAL_PUZZLE_DATABASE.ContainsKey(Manifest_Main[i].FILE_ID))
			{
				MainPuzzles.Add(GLOBAL_PUZZLE_DATABASE[Manifest_Main[i].FILE_ID]);
			}
		}
		for (int i = 0; i < Manifest_Event.Count; i++)
		{
			if (GLOBAL_PUZZLE_DATABASE.ContainsKey(Manifest_Event[i].FILE_ID))
			{
				EventPuzzles.Add(GLOBAL_PUZZLE_DATABASE[Manifest_Event[i].FILE_ID]);
			}
		}
	}

	void LoadMainPuzzle()
	{
		//Check Local Data
		if (MemoryCard.HasKey(GlobalPuzzleKey))
		{
			// A saved copy replaces the dictionary outright. The bundled assets are read only when
			// no saved copy exists, so later changes to them are not merged in.
			GLOBAL_PUZZLE_DATABASE = JsonConvert.DeserializeObject<Dictionary<string, PuzzleCategoryModel>>(MemoryCard.GetString(GlobalPuzzleKey));
		}
		else
		{
			for (int i = 0; i < LocalPuzzleAsset.Length; i++)
			{
				PuzzleCategoryModel l_data = JsonConvert.DeserializeObject<PuzzleCategoryModel>(LocalPuzzleAsset[i].text);
				// On a duplicate category_id the first asset wins; the tutorial data is added last
				// and skipped if its id is already present.
				if (!GLOBAL_PUZZLE_DATABASE.ContainsKey(l_data.category_id))
				{
					GLOBAL_PUZZLE_DATABASE.Add(l_data.category_id, l_data);
				}
			}

			PuzzleCategoryModel tutor_data = JsonConvert.DeserializeObject<PuzzleCategoryModel>(tutorialPuzzleData.text);
			if (!GLOBAL_PUZZLE_DATABASE.ContainsKey(tutor_data.category_id))
			{
				GLOBAL_PUZZLE_DATABASE.Add(tutor_data.category_id, tutor_data);
			}

			// The data is stored under GlobalPuzzleKey, the key the branch above checks.
			SaveGlobalData();
		}
	}

	void SaveGlobalData()
	{
		var json_data = JsonConvert.SerializeObject(GLOBAL_PUZZLE_DATABASE);
		MemoryCard.SetString(GlobalPuzzleKey, json_data);
	}




	IEnumerator<float> GetServerManifest()
	{
		yield return Timing.WaitUntilDone(Timing.RunCoroutine(
			GetAndUpdateManifestData(KeyManifest_Main, PuzzleManifestURL + "Manifest_Main.txt",
				(string result) =>
				{
					// An empty result clears the list instead of keeping the previous one; it
					// comes from an empty body, or from a failed fetch with no cached copy. A
					// non-empty result is also cached under the manifest key.
					if (string.IsNullOrEmpty(result))
					{
						Manifest_Main = new List<PuzzleManifest>();
						return;
					}
					else
					{
						Manifest_Main = JsonConvert.DeserializeObject<List<PuzzleManifest>>(result);
						MemoryCard.SetString(KeyManifest_Main, result);
					}
				})));

		yield return Timing.WaitUntilDone(Timing.RunCoroutine(
			GetAndUpdateManifestData(KeyManifest_Event, PuzzleManifestURL + "Manifest_Event.txt",
				(string result) =>
				{
					if (string.IsNullOrEmpty(result))
					{
						Manifest_Event = new List<PuzzleManifest>();
						return;
					}
					else
					{
						Manifest_Event = JsonConvert.DeserializeObject<List<PuzzleManifest>>(result);
						MemoryCard.SetString(KeyManifest_Event, result);
					}
				})));
	}

	IEnumerator<float> GetAndUpdateManifestData(string manifest_key, string manifest_url, System.Action<string> result_callback)
	{
		string result = string.Empty;
		WWW www_get_manifest = new WWW(manifest_url);
		yield return Timing.WaitUntilDone(www_get_manifest);

		// On error this falls back to the manifest text the callback saved under manifest_key; if
		// there is none, the callback receives an empty string.
		if (string.IsNullOrEmpty(www_get_manifest.error))
		{
			result = www_get_manifest.text;
		}
		else
		{
			Debug.Log("<color=red> Get manifest [" + manifest_url + "] Failed </color> " + www_get_manifest.error);
			if (MemoryCard.HasKey(manifest_key))
			{
				result = MemoryCard.GetString(manifest_key);
			}
		}
		www_get_manifest.Dispose();
		result_callback(result);
	}




	//Then check Local data and compare to Manifest
	//If Has New Manifest ID, Download the data and compare it to the new manifest list
	IEnumerator<float> UpdatePuzzleDatabaseByManifest()
	{
		for (int i = 0; i < Manifest_Main.Count; i++)
		{
			// Only absent FILE_IDs are downloaded, one at a time; existing entries are never
			// refreshed.
			if (!GLOBAL_PUZZLE_DATABASE.ContainsKey(Manifest_Main[i].FILE_ID))
			{
				//Download new Category File
				yield return Timing.WaitUntilDone(Timing.RunCoroutine(DownloadPuzzleData(Manifest_Main[i].FILE_ID)));
			}
		}
		for (int i = 0; i < Manifest_Event.Count; i++)
		{
			if (!GLOBAL_PUZZLE_DATABASE.ContainsKey(Manifest_Event[i].FILE_ID))
			{
				//Download new Category File
				yield return Timing.WaitUntilDone(Timing.RunCoroutine(DownloadPuzzleData(Manifest_Event[i].FILE_ID)));
			}
		}

		// The dictionary is saved even when downloads failed, so the stored copy holds whatever
		// was added.
		SaveGlobalData();
	}

	IEnumerator<float> DownloadPuzzleData(string FILE_ID)
	{

		WWW load_Category = new WWW(PuzzleDatabaseURL + FILE_ID + ".txt");
		yield return Timing.WaitUntilDone(load_Category);
		// A failed download only logs and adds nothing, so that FILE_ID is tried again on the next
		// load.
		if (!string.IsNullOrEmpty(load_Category.error))
		{
			Debug.LogError("GetCategoryData ERROR " + load_Category.error);
			load_Category.Dispose();
			yield break;
		}

		PuzzleCategoryModel category_data = JsonConvert.DeserializeObject<PuzzleCategoryModel>(load_Category.text);
		load_Category.Dispose();
		// Keyed by FILE_ID, as the manifest and LoadAllPuzzle look it up, even where the file's
		// category_id differs; only a FILE_ID not yet present is downloaded, so Add cannot throw.
		GLOBAL_PUZZLE_DATABASE.Add(FILE_ID, category_data);
	}

}
