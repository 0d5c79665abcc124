// Stand-in for Fentaza's game service SDK (Fentaza.GameService): achievements, leaderboards and cloud saves on one signed-in state shared with GooglePlayGames.PlayGamesPlatform; saves kept in memory by file name.
using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;

namespace Fentaza.GameService
{
	public class GameServiceResult
	{
		public bool IsSuccess { get; set; }
		public bool IsCancelled { get; set; }
		public bool IsAuthenticated { get; set; }
		public Exception Error { get; set; }
	}

	public class CloudSaveExistResult : GameServiceResult
	{
		public bool IsExist { get; set; }
	}

	public class CloudSaveDataResult : GameServiceResult
	{
		public string Data { get; set; }
	}

	public static class TTGameService
	{
		static LeaderboardService leaderboard = new LeaderboardService();
		static AchievementService achievement = new AchievementService();
		static CloudSaveService cloudSave = new CloudSaveService();

		public static LeaderboardService Leaderboard { get { return leaderboard; } }
		public static AchievementService Achievement { get { return achievement; } }
		public static CloudSaveService CloudSave { get { return cloudSave; } }

		public static void Init()
		{
			Debug.Log("[GameService] Init");
		}

		static bool testSignInCancelled;

		/// <summary>Test hook only (nothing in the player calls it): makes the next sign-ins cancelled, a failed result with no error.</summary>
		public static void SetTestSignInCancelled(bool cancelled)
		{
			testSignInCancelled = cancelled;
		}

		internal static bool SignedIn
		{
			get { return PlayGamesPlatform.Instance.signedIn; }
		}

		/// <summary>Signs in if needed: success the first time, "already authenticated" after; cancelled (no error) while a test asks.</summary>
		internal static void Authenticate(string service, Action<GameServiceResult> callback)
		{
			GameServiceResult result = new GameServiceResult();
			if (SignedIn)
			{
				Debug.Log("[GameService] " + service + " Authenticate: already signed in");
			}
			else if (testSignInCancelled)
			{
				Debug.Log("[GameService] " + service + " Authenticate: cancelled");
				result.IsCancelled = true;
				Answer(callback, result);
				return;
			}
			else
			{
				PlayGamesPlatform.Instance.SignIn();
				result.IsSuccess = true;
				Debug.Log("[GameService] " + service + " Authenticate: signed in");
			}
			result.IsAuthenticated = true;
			Answer(callback, result);
		}

		/// <summary>A failed result when nobody is signed in, else null.</summary>
		internal static T NotSignedIn<T>(string action) where T : GameServiceResult, new()
		{
			if (SignedIn)
				return null;
			Debug.Log("[GameService] " + action + ": not signed in");
			T result = new T();
			result.Error = new Exception(action + ": the player is not signed in");
			return result;
		}

		internal static void Answer<T>(Action<T> callback, T result) where T : GameServiceResult
		{
			result.IsAuthenticated = SignedIn;
			if (callback != null)
				callback(result);
		}
	}

	public class AchievementService
	{
		HashSet<string> unlocked = new HashSet<string>();

		public bool IsAuthenticated { get { return TTGameService.SignedIn; } }

		public void Authenticate(Action<GameServiceResult> callback)
		{
			TTGameService.Authenticate("Achievement", callback);
		}

		public void ShowView(Action<GameServiceResult> callback)
		{
			GameServiceResult result = TTGameService.NotSignedIn<GameServiceResult>("Achievement ShowView");
			if (result == null)
			{
				result = new GameServiceResult();
				result.IsSuccess = true;
				Debug.Log("[GameService] Achievements view: " + unlocked.Count + " unlocked" + (unlocked.Count > 0 ? " (" + string.Join(", ", unlocked) + ")" : ""));
			}
			TTGameService.Answer(callback, result);
		}

		public void TriggerAchievement(string achievementId, Action<GameServiceResult> callback)
		{
			GameServiceResult result = TTGameService.NotSignedIn<GameServiceResult>("TriggerAchievement " + achievementId);
			if (result == null)
			{
				result = new GameServiceResult();
				result.IsSuccess = true;
				bool isNew = unlocked.Add(achievementId);
				Debug.Log("[GameService] Achievement " + achievementId + (isNew ? " unlocked" : " already unlocked"));
			}
			TTGameService.Answer(callback, result);
		}
	}

	public class LeaderboardService
	{
		Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public bool IsAuthenticated { get { return TTGameService.SignedIn; } }

		public void Authenticate(Action<GameServiceResult> callback)
		{
			TTGameService.Authenticate("Leaderboard", callback);
		}

		public void ShowView(Action<GameServiceResult> callback)
		{
			GameServiceResult result = TTGameService.NotSignedIn<GameServiceResult>("Leaderboard ShowView");
			if (result == null)
			{
				result = new GameServiceResult();
				result.IsSuccess = true;
				foreach (KeyValuePair<string, long> best in bestScores)
					Debug.Log("[GameService] Leaderboard " + best.Key + ": best " + best.Value);
				if (bestScores.Count == 0)
					Debug.Log("[GameService] Leaderboard view: no scores yet");
			}
			TTGameService.Answer(callback, result);
		}

		public void SubmitScore(string leaderboardId, long score, Action<GameServiceResult> callback)
		{
			GameServiceResult result = TTGameService.NotSignedIn<GameServiceResult>("SubmitScore " + leaderboardId);
			if (result == null)
			{
				result = new GameServiceResult();
				result.IsSuccess = true;
				long best;
				if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
					bestScores[leaderboardId] = score;
				Debug.Log("[GameService] SubmitScore " + leaderboardId + " " + score + " (best " + bestScores[leaderboardId] + ")");
			}
			TTGameService.Answer(callback, result);
		}
	}

	public class CloudSaveService
	{
		Dictionary<string, string> files = new Dictionary<string, string>();

		public void Authenticate(Action<GameServiceResult> callback)
		{
			TTGameService.Authenticate("CloudSave", callback);
		}

		public void IsExist(string filename, Action<CloudSaveExistResult> callback)
		{
			CloudSaveExistResult result = TTGameService.NotSignedIn<CloudSaveExistResult>("CloudSave IsExist " + filename);
			if (result == null)
			{
				result = new CloudSaveExistResult();
				result.IsSuccess = true;
				result.IsExist = files.ContainsKey(filename);
				Debug.Log("[GameService] CloudSave " + filename + (result.IsExist ? " exists" : " does not exist"));
			}
			TTGameService.Answer(callback, result);
		}

		public void Download(string filename, Action<CloudSaveDataResult> callback)
		{
			CloudSaveDataResult result = TTGameService.NotSignedIn<CloudSaveDataResult>("CloudSave Download " + filename);
			if (result == null)
			{
				result = new CloudSaveDataResult();
				string data;
				if (files.TryGetValue(filename, out data))
				{
					result.IsSuccess = true;
					result.Data = data;
					Debug.Log("[GameService] CloudSave downloaded " + filename + " (" + data.Length + " chars)");
				}
				else
				{
					result.Error = new Exception("CloudSave: no file named " + filename);
					Debug.Log("[GameService] CloudSave Download " + filename + ": no such file");
				}
			}
			TTGameService.Answer(callback, result);
		}

		public void Upload(string filename, string data, Action<GameServiceResult> callback)
		{
			GameServiceResult result = TTGameService.NotSignedIn<GameServiceResult>("CloudSave Upload " + filename);
			if (result == null)
			{
				result = new GameServiceResult();
				result.IsSuccess = true;
				files[filename] = data ?? "";
				Debug.Log("[GameService] CloudSave uploaded " + filename + " (" + files[filename].Length + " chars)");
			}
			TTGameService.Answer(callback, result);
		}

		public void Delete(string filename, Action<GameServiceResult> callback)
		{
			GameServiceResult result = TTGameService.NotSignedIn<GameServiceResult>("CloudSave Delete " + filename);
			if (result == null)
			{
				result = new GameServiceResult();
				if (files.Remove(filename))
				{
					result.IsSuccess = true;
					Debug.Log("[GameService] CloudSave deleted " + filename);
				}
				else
				{
					result.Error = new Exception("CloudSave: no file named " + filename);
					Debug.Log("[GameService] CloudSave Delete " + filename + ": no such file");
				}
			}
			TTGameService.Answer(callback, result);
		}
	}
}
