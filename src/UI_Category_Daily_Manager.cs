/*
 * Builds a month calendar of daily puzzles and handles playing or unlocking the selected day.
 * Start creates 42 date tiles once, fills in the month names and draws the current month. Next and
 * Previous change nowMonth and nowYear and redraw, limited by GameParam.RELEASE_DATE and the
 * current date. Each day's puzzle lives in a file chosen by its day count since release, 30
 * puzzles per file. Tapping an unlocked day plays it, downloading the file first if MemoryCard
 * lacks it. A locked day is unlocked by subscription, by a rewarded video or, every third try, by
 * a purchase offer, and is then downloaded and played.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Category_Daily_Manager : MonoBehaviour
{
		/// <summary>
		/// 42 tiles cover six weeks of seven days, matching the loop count in GenerateCalendarTile.
		/// </summary>
		private UILabel[] DayLabels = new UILabel[42];
		String[] Months;
		/// <summary>
		/// nowYear and nowMonth hold the displayed month, starting at the month in which the
		/// component is created.
		/// </summary>
		int nowYear = DateTime.Now.Year;
		int nowMonth = DateTime.Now.Month;
		/// <summary>
		/// Tile index of the selected day; it is set only by today's tile in CreateCalendar or by a
		/// tap.
		/// </summary>
		int currentIndex = 0;
		/// <summary>
		/// Counts download attempts by unsubscribed players and resets on the third.
		/// </summary>
		public int totalAttempt;

		public UILabel monthLabel;
		public UILabel yearLabel;
		public GameObject DatePrefab;
		public GameObject _SelectedDateIndicator;
		public Transform dateParent;
		DateTime iMonth;
		DateTime curDisplay;
		public UIButton Button_Next;
		public UIButton Button_Prev;
		public UIButton Button_Action;
		public GameObject State_Play;
		public GameObject State_Download;
		public UILabel Label_DailyChapter_Name;
		public UILabel Label_DailyChapter_Date;

		string FILE_ID{
				get{ 
			int targetDay = GetDayCountFromRelease (dateList [currentIndex].date);
			// Example: 65 days after release gives chapter 2, so "DAILY_002", and PUZZLE_INDEX 5.
			// Days 0 to 29 use file 000.
			int chapter = targetDay / 30;
			return "DAILY_" +  chapter.ToString ("D3");
				}
		}
		int PUZZLE_INDEX{
				get{
					int targetDay = GetDayCountFromRelease (dateList [currentIndex].date);
					return targetDay % 30;
				}

		}
	
		void Start ()
		{
		totalAttempt = 0;
				// Tiles must exist before the first CreateCalendar, which indexes dateList and
				// DayLabels.
				GenerateCalendar ();
				Button_Next.onClick.Add (new EventDelegate (()=> NextMonth ()));
				Button_Prev.onClick.Add (new EventDelegate (()=> PreviousMonth ()));
				Button_Action.onClick.Add(new EventDelegate(DoAction));
		}



		#region DATE_FUNCTION

		void GenerateCalendar ()
		{
				GenerateCalendarTile ();
				CreateMonths ();
				CreateCalendar ();
		}

		public List<UI_Item_Date> dateList;
		void GenerateCalendarTile ()
		{
			int loop = 42;
				for (int i = 0; i < loop; i++) {
						GameObject date = Instantiate (DatePrefab, Vector3.zero, Quaternion.identity);
			// dateList is appended to, so it must be non-null and empty when Start runs for tile i
			// to match DayLabels[i].
			dateList.Add (date.GetComponent<UI_Item_Date>());
						date.transform.SetParent (dateParent);
						date.transform.localScale = Vector3.one;

						DayLabels [i] = date.GetComponentInChildren<UILabel> ();
						DayLabels [i].text = string.Empty;
				}

				// UIGrid lays the new tiles out in order, so a tile's index fixes its grid
				// position.
				dateParent.GetComponent<UIGrid> ().Reposition ();
		}

		void CreateMonths ()
		{
				Months = new String[12];
				iMonth = new DateTime (nowYear, nowMonth, 1);

				for (int i = 0; i < 12; i++) {
						iMonth = new DateTime (nowYear, i + 1, 1);
						// "MMMM" gives the full month name in the current culture; only the month
						// matters, and the year just has to be valid.
						Months [i] = iMonth.ToString ("MMMM");
				}

				monthLabel.text = Months [DateTime.Now.Month - 1];
				yearLabel.text = nowYear.ToString ();
		}

		void NextMonth ()
		{
				UI_Event.PlaySfx (SFXState.button_positive);

				nowMonth++;
				// Example: from December, Next shows January of the following year.
				if (nowMonth > 12) {
						nowMonth = 1;
						nowYear++;
				}

				monthLabel.text = Months [nowMonth - 1];
				yearLabel.text = nowYear.ToString ();

				clearLabels ();
				iMonth = iMonth.AddMonths (1);
				CreateCalendar ();
		}

		void PreviousMonth ()
		{
				UI_Event.PlaySfx (SFXState.button_positive);

				nowMonth--;
				if (nowMonth < 1) {
						nowMonth = 12;
						nowYear--;
				}

				monthLabel.text = Months [nowMonth - 1];
				yearLabel.text = nowYear.ToString ();

				clearLabels ();
				iMonth = iMonth.AddMonths (-1);
				CreateCalendar ();
		}

		void clearLabels ()
		{
				for (int i = 0; i < DayLabels.Length; i++) {
						DayLabels [i].text = null;
						DayLabels [i].color = new Color (0.3f, 0.3f, 0.3f);
				}
		}

		void CreateCalendar ()
		{
			DisableAllDateItem();
			_SelectedDateIndicator.SetActive(false);

			curDisplay = new DateTime (nowYear, nowMonth, 1);
			// The first day goes to tile 1 for Monday through 7 for Sunday, so tile 0 stays empty.
			// A 31-day month starting on a Sunday runs from tile 7 to 37, inside the 42.
			int index = GetDays (curDisplay.DayOfWeek);
				//Add the days
				while (curDisplay.Month == nowMonth) {
						DayLabels [index].text = curDisplay.Day.ToString ();
				
				dateList[index].gameObject.SetActive(true);
				DateTime date = new DateTime(nowYear, nowMonth, curDisplay.Day);
				// Unlock state is fixed at draw time by isUnlock. The tile receives OnChildPress,
				// which takes a tile index.
				dateList[index].SetDate(index, date, isUnlock(curDisplay), OnChildPress);
				// Only a month containing today selects a tile here; other months leave the
				// indicator hidden.
				if (date == DateTime.Today) {
					currentIndex = index;
					UpdateHeaderView();
					UpdateSelectedIndicator();
				}

				curDisplay = curDisplay.AddDays (1);
				index++;
				}
				// Runs after the loop, when curDisplay is the first day of the following month.
				CheckPreviousAndNextMonth ();
		}

		int GetDays (DayOfWeek day)
		{
				switch (day) {
				case DayOfWeek.Monday:
						return 1;
				case DayOfWeek.Tuesday:
						return 2;
				case DayOfWeek.Wednesday:
						return 3;
				case DayOfWeek.Thursday:
						return 4;
				case DayOfWeek.Friday:
						return 5;
				case DayOfWeek.Saturday:
						return 6;
				case DayOfWeek.Sunday:
						return 7;
				default:
						throw new Exception ("Unexpected DayOfWeek: " + day);
				}
		}

		void CheckPreviousAndNextMonth ()
		{
				if (GameParam.RELEASE_DATE == null) {
						// Without a release date, now in the "u" format is stored so that Parse
						// below and GetDayCountFromRelease have a value. Prev then hides for the
						// current month.
						GameParam.RELEASE_DATE = DateTime.Now.ToString ("u");
				}
				
				DateTime iRelease = DateTime.Parse (GameParam.RELEASE_DATE);
				// The displayed month, not curDisplay: after the day loop that is the next month's first.
				if (nowMonth <= iRelease.Month && nowYear <= iRelease.Year) {
						Button_Prev.gameObject.SetActive (false);
				} else {
						Button_Prev.gameObject.SetActive (true);
				}

				// curDisplay is the next month's first day, so Next shows only once that moment is
				// before now; on the current month it hides.
				if (DateTime.Compare (curDisplay, DateTime.Now) < 0) {
						Button_Next.gameObject.SetActive (true);
				} else {
						Button_Next.gameObject.SetActive (false);
				}
		}
		#endregion

		#region ACTION_BUTTON

		void DoAction(){
				UI_Event.PlaySfx (SFXState.button_positive);
				// Future days do nothing, nor does the button while no day of the displayed month is
				// picked (a month change turns the indicator off and leaves currentIndex stale).
				bool isInactive = !_SelectedDateIndicator.activeSelf || dateList[currentIndex].date > DateTime.Today;
				if(isInactive){
				return;
				}
		
				// Unlocked days play; locked ones go through the unlock flow.
				if (dateList[currentIndex].isUnlocked) {
						PlayDailyPuzzle ();
				} else {
						DownloadPuzzle ();
				}
		}

		public int GetDayCountFromRelease(DateTime targetDate){
				DateTime iRelease = DateTime.Parse (GameParam.RELEASE_DATE);
				TimeSpan SpanDay = targetDate - iRelease;
				// TotalDays is truncated toward zero. A release at 10:00 and a date five days
				// later at midnight give 4.58, counted as 4. Dates before the release give
				// negative counts.
				return (int)SpanDay.TotalDays;
		}

		void PlayDailyPuzzle ()
		{
				Debug.Log("<color=magenta> PlayDailyPuzzle : " + FILE_ID 
						+ " puzzle index : " + PUZZLE_INDEX + "</color>");

				// A cached file plays at once; otherwise the download's result flag goes to
				// InstantPlay.
				if (MemoryCard.HasKey (FILE_ID)) {
						InstantPlay();
				} else {
					PuzzleDatabase.Instance.DownloadDailyPuzzle(FILE_ID, InstantPlay);
				}
		}

		void InstantPlay(bool isDownloadSuccess = true){
			if (isDownloadSuccess) {
				PuzzleDatabase.Instance.SetDailyPuzzle (FILE_ID);
				GameEvents.OnLevelSelected(PuzzleDatabase.Instance.currentSelectedCategory,PUZZLE_INDEX);
				UI_Controller.Instance.GoToGameView ();
			} else {
				Debug.LogWarning ("Puzzle Not Available");
			}
		}

		void DownloadPuzzle ()
		{
			var dicEvent = new Dictionary<string, object>();
			dicEvent.Add("buttonName", BtnNameEnum.BTN_DOWNLOAD_DAILY_PUZZLE.ToString());
			UI_Event.PushAnalytic(GAME_ANALYTIC.T02_CLICK_LOG, dicEvent);

			// Subscribers skip the dialogs and download straight away.
			if (GameController.Instance.player_progress.IS_SUBSCRIBE_DAILY) {
				OnCompleteWatchDailyVideo();
			} else {
				totalAttempt++;
				// Example: attempts 1 and 2 offer a video, and attempt 3 offers the purchase and
				// resets the count to 0.
				if(totalAttempt > 2){
					UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog
						(POP_TYPE.DAILY_UNLOCK_IAP, OnPurchaseDailyPuzzle, null, true);
					totalAttempt = 0;
				} else {
					UI_Pop_PopDialog_Controller.Instance.ShowPopUpDialog 
					(POP_TYPE.DAILY_UNLOCK_VIDEO, OnConfirmDownload, null, false);
				}
			// Caching a rewarded video runs on every unsubscribed attempt, before the player
			// answers the dialog.
			Fentaza.Ads.TTAds.RewardedVideo.Cache(null);
			}
		}

		void OnConfirmDownload ()
		{
			// No connection and no ready video both end in the same failure dialog.
			if (!Fentaza.Core.TTCore.CheckInternetConnection ()) {
				OnFailLoadADs();
				return;
			}	
				Debug.Log ("<color=yellow>Download Daily ID : " + FILE_ID 
						+ " puzzle index : " + PUZZLE_INDEX + "</color>");

				Debug.Log ("<color=orange> GetDayCountFromRelease [" 
						+ GetDayCountFromRelease(dateList[currentIndex].date) + "]   </color>");
				
				if(Fentaza.Ads.TTAds.RewardedVideo.IsRewardedVideoReady){
					UI_Event.ShowVideoAds(SourceAdsEnum.DAILY_PUZZLE, OnCompleteWatchDailyVideo, null);
				} else {
					OnFailLoadADs();
				}
		}
		void OnFailLoadADs (){
			UI_Pop_PopDialog_Controller.Instance.ShowOkDialog ("Maaf, puzzle ini belum tersedia\nCoba cek kembali koneksi internet anda", "Ok");
		}

		void OnCompleteWatchDailyVideo ()
		{
				// Reached after a watched video, or directly for subscribers.
				PuzzleDatabase.Instance.DownloadDailyPuzzle (FILE_ID, OnDownloadCompleted);
		}
		void OnDownloadCompleted(bool isDownloadSuccess){
		if (isDownloadSuccess) {
			UpdateHeaderView();
				// The tile is unlocked before the second UpdateHeaderView, which then shows the
				// play state. PlayDailyPuzzle checks MemoryCard for FILE_ID again.
				dateList[currentIndex].UnlockThisDate();
			UpdateHeaderView();
			UI_Pop_PopDialog_Controller.Instance.ShowUnlockedDialog (null);
			Debug.Log ("Download Puzzle Complete");
				PlayDailyPuzzle ();
		} else {
					Debug.Log ("Download Puzzle FAIL");
					UI_Pop_PopDialog_Controller.Instance.ShowOkDialog ("Maaf, puzzle ini belum tersedia\nCoba cek kembali koneksi internet anda", "Ok");
					Fentaza.Ads.TTAds.RewardedVideo.Cache(null);
				}
		}

		void OnPurchaseDailyPuzzle(){
		UI_Event.BuyIAP (ItemIDEnum.daily_puzzle, OnDailyPuzzleIAPCompleted, null);
		}
		void OnDailyPuzzleIAPCompleted() {
		Debug.Log ("Purchase Complete");
		GameController.Instance.player_progress.IS_SUBSCRIBE_DAILY = true;
		GameController.Instance.SavePlayerProgress ();
		// Redraws so that isUnlock is re-evaluated with the new subscription flag.
		CreateCalendar ();
		}

		bool isUnlock(DateTime date) {
			// Subscribers get every day whose month number equals this month's, and the year is
			// not compared. Anyone else gets only today.
			if (date.Month == DateTime.Today.Month && GameController.Instance.player_progress.IS_SUBSCRIBE_DAILY){
			return true;
			} 
			if (date == DateTime.Today) {
				return true;
			}
			return false;
		}

		#endregion

		void OnChildPress(int itemIndex){
			currentIndex = itemIndex;
			UpdateHeaderView();
			UpdateSelectedIndicator();
			// A tap both selects and acts, so one tap plays the day or starts the unlock flow.
			DoAction();
		}

		void UpdateHeaderView() {
		if (dateList[currentIndex].isUnlocked) {
			State_Play.SetActive(true);
			State_Download.SetActive(false);
		} else {
			State_Play.SetActive(false);
			State_Download.SetActive(true);
		}
		}

		void UpdateSelectedIndicator() {
			_SelectedDateIndicator.SetActive(true);
			// Reparenting at local zero centres the indicator on the selected tile.
			_SelectedDateIndicator.transform.SetParent(dateList[currentIndex].transform);
			_SelectedDateIndicator.transform.localPosition = Vector3.zero;
		}

		void DisableAllDateItem() {
			for (int i = 0; i < dateList.Count; i++)
			{
				// CreateCalendar reactivates only the tiles for the displayed month's days.
				dateList[i].gameObject.SetActive(false);
			}
		}
}
