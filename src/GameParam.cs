/*
 * Static game-wide settings and lookup helpers: hint economy values, grid and word limits, storage
 * keys, and switch-based mappings from item IDs, levels and analytics enums to strings or numbers.
 * The fields are public static and writable, and some feed field initialisers elsewhere, such as
 * HintPool's pool sizes.
 */
using UnityEngine;

public class GameParam
{
	public static string RELEASE_DATE = "2017-5-1";
	
	public static string GAME_VERSION = "Development Ver 17.0.43";
	public static string DownloadedImageURL = Application.persistentDataPath + "/TTSTrivia_Downloads/";
	public static string AppStoreLink = "https://go.onelink.me/Jr21";

	public static int Grid_Max_Horizontal_Size = 14;
	public static int STARTING_HINT_POINT = 5;
	public static int DEFAULT_MAX_HINT_POINTS = 20;
	/// <summary>
	/// Also the countdown length that CommonTopUI subtracts battery ticks from.
	/// </summary>
	public static int HINT_REGEN_TIME = 120; // make sure it is in second
	public static int HINT_VIDEO_REGEN_TIME = 120; // make sure it is in second
	public static float HINT_KEDUT_IDLE_TIME = 20f; // make sure it is in second
	/// <summary>
	/// HintPool divides DEFAULT_MAX_HINT_POINTS by this to size its trail pool: 20 / 1 = 20.
	/// </summary>
	public static int HINT_COST = 1;
	public static int SHOP_FREE_HINT_VALUE = 5;
	public static int KEY_NEEDED_FOR_UNLOCK_CATEGORY = 15;
	/// <summary>
	/// HintPool adds 3 to this for its letter animation pool, giving 18.
	/// </summary>
	public static int MAX_LETTER_PER_WORD = 15;
	public static bool IS_SUBSCRIBE = false;
	public static int PUZZLE_COMPLETED_TO_REVIEW_DIALOG = 5;
	public static int PUZZLE_VIEWED_TO_SHOW_INTERSTITIAL = 3;

	public static int DISPLAY_RESULT_SCREEN_COUNT = 0;

	/// <summary>
	/// Letters that GetRandomLetter draws decoy tiles from; Q, V, X, Y and Z are not in the set.
	/// </summary>
	public static char[] RANDOMLETTERS = {
		'A','B','C','D','E','F','G','H','I','J','K','L',
		'M','N','O','P','R','S','T','U','W'
	};
	 
	public static string KS_INCENTIVE_ID = "ResultScreen";

	public static TTSColorThemes CurrentTheme = null;


	/// <summary>
	/// Storage keys for saved settings and progress; changing them leaves data saved earlier under
	/// the old keys.
	/// </summary>
	public static string key_player_settings_data = "BETA_DATA_player_settings";
	public static string key_player_progress_data = "BETA_DATA_player_progress";
	public static string key_puzzle_progress_names_data = "BETA_DATA_saved_puzzle_progress_names";

	public static string GetDialog_StarterPack
	{
		get
		{
			return "Penawaran Spesial !!  Dapatkan 150 Kunci Hanya Dengan Rp 60.000,-";
		}
	}

	/// <summary>
	/// index is cast to ItemIDEnum, so it must follow the enum's numbering; unknown values get
	/// GetShopNames' default name.
	/// </summary>
	public static string GetDialog_IAP(int index)
	{
		string result = "Kamu akan membeli\n" + GetShopNames((ItemIDEnum)index) +  ",\nApakah kamu yakin ?";

		return result;
	}

	/// <summary>
	/// Maps each known key pack to its display name, and any other ID gets the default text.
	/// </summary>
	public static string GetShopNames(ItemIDEnum itemID)
	{
		string result = string.Empty;

		switch(itemID)
		{
			default:
				result = "Apa yah..?";
				break;
			case ItemIDEnum.key_5:
				result =  "5 Kunci";
				break;
			case ItemIDEnum.key_12:
				result = "12 Kunci";
				break;
			case ItemIDEnum.key_26:
				result = "26 Kunci";
				break;
			case ItemIDEnum.key_70:
				result = "70 Kunci";
				break;
			case ItemIDEnum.key_150:
				result = "150 Kunci";
				break;
		}

		return result;
	}


	/// <summary>
	/// Takes a raw int rather than ItemIDEnum: 0 to 4 give 5, 12, 26, 70 and 150 keys, while 5 and
	/// any other value give 0.
	/// </summary>
	public static int GetKeyAmount(int _itemID)
	{
		int result = 0;

		switch(_itemID)
		{
		case 0:
			result = 5;
			break;
		case 1:
			result = 12;
			break;
		case 2:
			result = 26;
			break;
		case 3:
			result = 70;
			break;
		case 4:
			result = 150;
			break;
		case 5: //Bundle
			result = 0;
			break;
		}

		return result;
	}

	/// <summary>
	/// Random.Range with int arguments excludes the maximum, so the index runs from 0 to Length -
	/// 1.
	/// </summary>
	public static char GetRandomLetter
	{
		get
		{
			int letterIndex = Random.Range(0,RANDOMLETTERS.Length);
			return RANDOMLETTERS[letterIndex];
		}
	}

	/// <summary>
	/// Levels pair up, so 1-2 give 5, 3-4 give 6 and so on to 9-10 giving 9, which is 4 + (level +
	/// 1) / 2; levels outside 1 to 10 return -1.
	/// </summary>
	public static int GetWordLimitOnLevel(int level)
	{
		int result = -1;

		switch(level)
		{
			case 1:
				result = 5;
				break;
			case 2:
				result = 5;
				break;
			case 3:
				result = 6;
				break;
			case 4:
				result = 6;
				break;
			case 5:
				result = 7;
				break;
			case 6:
				result = 7;
				break;
			case 7:
				result = 8;
				break;
			case 8:
				result = 8;
				break;
			case 9:
				result = 9;
				break;
			case 10:
				result = 9;
				break;
			default:
				result = -1;
				break;
		}

		return result;
	}

	/// <summary>
	/// Converts an analytics enum to its event name, and unlisted values report "unknown".
	/// </summary>
	public static string GetAnalyticName(GAME_ANALYTIC analytic)
	{
		string result = string.Empty;

		switch(analytic)
		{
			default:
				result = "unknown";
				break;

			case GAME_ANALYTIC.T01_USER_IDENTIFIER:
				result = "userIdentifier";
				break;

			case GAME_ANALYTIC.T02_CLICK_LOG:
				result = "clickLog";
				break;
		
			case GAME_ANALYTIC.T03_START_PLAY:
				result = "startPlay";
				break;

			case GAME_ANALYTIC.T04_END_PLAY:
				result = "endPlay";
				break;

			case GAME_ANALYTIC.T05_HINTS:
				result = "hints";
				break;
			
			case GAME_ANALYTIC.T06_MAIN_NEWS:
				result = "newsbanner";
				break;

			case GAME_ANALYTIC.T07_UNLOCK_CATEGORY:
				result = "unlockCategory";
				break;

			case GAME_ANALYTIC.T08_TUTORIAL_STEP:
				result = "tutorial";
				break;

			case GAME_ANALYTIC.T09_KADOSAKU:
				result = "kadosaku";
				break;

			case GAME_ANALYTIC.T10_IAP:
				result = "inAppPurchase";
				break;
			
			case GAME_ANALYTIC.T11_WATCH_VIDEO_ADS:
				result = "incentAds";
				break;

			case GAME_ANALYTIC.T12_FORCED_INTERSITIAL_ADS:
				result = "forcedAds";
				break;
			case GAME_ANALYTIC.T13_INITKADOSAKU:
				result = "initKadosaku";
				break;
		}

		return result;
	}
}
