/*
 * Editor tool that lays answer words into a crossword on the grid drawn by grid_generator.
 * Comma-separated answers are uppercased into PuzzleAnswersList and turned into PuzzleWordModel
 * entries in AvailablePuzzle, and placed words live in PlacedPuzzle. A layout starts from one
 * random root word, then PopulateGrid repeatedly picks a placed word and crosses it with an
 * available word sharing a letter, if bounds, end-cell and neighbour checks pass. Those checks
 * read letters from the grid, so the grid is redrawn from PlacedPuzzle after every placement.
 * TrimPuzzles then shifts the cluster so the smallest start x and y become 0, and SaveChanges
 * hands off to puzzles_manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Newtonsoft.Json;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;


	public class PuzzleGenerator : MonoBehaviour {

		public EditorUI_CategoryPuzzles puzzles_manager;

		/// <summary>
		/// Counters written by UpdateDebugText.
		/// </summary>
		public Text txtTotalWord;
		public Text txtAvailableWord;
		public Text txtPlacedWord;

		/// <summary>
		/// Comma-separated answers read by GetData.
		/// </summary>
		public InputField inputAnswers;

		public InputField input_iterationLimit;
		public InputField input_placedWordTarget;



		/// <summary>
		/// Attempts used by the last PopulateGrid run.
		/// </summary>
		private int loopCount;
		/// <summary>
		/// Whole-layout retries used by the last MustFitShuffle run, logged at its end.
		/// </summary>
		private int shuffleCount;



		public GridGenerator grid_generator;
		/// <summary>
		/// Scratch lists rebuilt on each CheckFromPlacedWord call: words sharing any letter with
		/// the chosen parent, then those with a valid crossing position.
		/// </summary>
		List<PuzzleWordModel> PossibleCrossPuzzle = new List<PuzzleWordModel>();
		List<PuzzleWordModel> TruePossibleCrossPuzzle = new List<PuzzleWordModel>();

		/// <summary>
		/// Answers not yet on the board, rebuilt from PuzzleAnswersList after each placement.
		/// </summary>
		public List<PuzzleWordModel> AvailablePuzzle = new List<PuzzleWordModel>();
		/// <summary>
		/// Words on the board in placement order; index 0 is the root word.
		/// </summary>
		public List<PuzzleWordModel> PlacedPuzzle = new List<PuzzleWordModel>();

		/// <summary>
		/// Both limits are parsed from their input fields on every read, so int.Parse throws a
		/// FormatException while a field holds non-numeric text.
		/// </summary>
		private int IterationLimit {
			get {return int.Parse (input_iterationLimit.text);}
		}
		private int TargetWordOnBoard {
			get {return int.Parse (input_placedWordTarget.text);}
		}


		[TextArea(3, 10)]
		public string PuzzleAnswers;

		/// <summary>
		/// Uppercased, non-empty pieces of the comma-split answers; an empty piece such as the one
		/// after a trailing comma is dropped.
		/// </summary>
		public List<string> PuzzleAnswersList;



	/// <summary>
	/// Joins the model's words with commas and no trailing comma, so CAT and ACE give "CAT,ACE",
	/// then rebuilds the lists without redrawing the board.
	/// </summary>
	public void AddVirginModel(PuzzleModel virgin_model) {
		Debug.Log("AddVirginModel " + virgin_model.puzzle_questions);

		PuzzleAnswers = string.Empty;

		for(int i = 0; i < virgin_model.puzzle_words.Count; i ++) {
			if (i < virgin_model.puzzle_words.Count - 1)
				PuzzleAnswers += virgin_model.puzzle_words [i].word + ",";
			else 
				PuzzleAnswers += virgin_model.puzzle_words [i].word;
		}

		GenerateAvailablePuzzles ();

		UpdateDebugText ();
	}

		/// <summary>
		/// GenerateAvailablePuzzles resets PlacedPuzzle to empty, so pushing it clears every letter
		/// from the grid.
		/// </summary>
		public void ClearBoard() {
			GenerateAvailablePuzzles ();
			PushAnswersToGrid (PlacedPuzzle);
		}

		/// <summary>
		/// Parses like GenerateAvailablePuzzles, but first takes PuzzleAnswers from inputAnswers
		/// and leaves PlacedPuzzle as it is.
		/// </summary>
		public void GetData () {

			Debug.Log ("SetData ");

			PuzzleAnswers = inputAnswers.text;
			string[] splitValues = PuzzleAnswers.Split(',');

			PuzzleAnswersList = new List<string>();

			for(int i=0; i < splitValues.Length; i++)
			{
				if (!string.IsNullOrEmpty (splitValues [i]))
					PuzzleAnswersList.Add(splitValues[i].ToUpper());
			}

			AvailablePuzzle = new List<PuzzleWordModel>();

			for(int i=0; i < PuzzleAnswersList.Count; i++) 
			{
				PuzzleWordModel pwm = new PuzzleWordModel (PuzzleAnswersList [i]);
				AvailablePuzzle.Add (pwm);
			}
		}


		/// <summary>
		/// Rebuilds from the PuzzleAnswers string: empties PlacedPuzzle and makes a fresh
		/// PuzzleWordModel for every answer in AvailablePuzzle.
		/// </summary>
		public void GenerateAvailablePuzzles()
		{
			string[] splitValues = PuzzleAnswers.Split(',');

			PuzzleAnswersList = new List<string>();
			PlacedPuzzle = new List<PuzzleWordModel>();

			for(int i=0; i < splitValues.Length; i++)
			{
				if (!string.IsNullOrEmpty (splitValues [i]))
					PuzzleAnswersList.Add(splitValues[i].ToUpper());
			}

			AvailablePuzzle = new List<PuzzleWordModel>();

			for(int i=0; i < PuzzleAnswersList.Count; i++) 
			{
				PuzzleWordModel pwm = new PuzzleWordModel (PuzzleAnswersList [i]);
				AvailablePuzzle.Add (pwm);
			}
		}


		/// <summary>
		/// One complete layout attempt: reread the input, place a random root, grow the crossword,
		/// shift it to the top left and save; an empty answer list does nothing.
		/// </summary>
		public void ReshufflePuzzle() {

			GetData ();

			if (PuzzleAnswersList.Count > 0 && !string.IsNullOrEmpty (PuzzleAnswers)) {
				RandomFirstWordPost ();

				// Nothing is laid out when the first answer does not fit the grid.
				if (PlacedPuzzle.Count == 0)
					return;

				PopulateGrid ();

				TrimPuzzles ();

				SaveChanges ();

			}
		}

		public void RePopulateFromFirstWord() {

			// Needs at least one placed word; the root is captured before GenerateAvailablePuzzles
			// replaces PlacedPuzzle and keeps its old position and orientation.
			PuzzleWordModel firstWord = PlacedPuzzle [0];

			GenerateAvailablePuzzles ();


			PlacedPuzzle.Add(firstWord);

			ReAssignAvailablePuzzle ();

			// The root is drawn before PopulateGrid because placement checks read letters from the
			// grid, not from PlacedPuzzle.
			PushAnswersToGrid (PlacedPuzzle);

			PopulateGrid ();

			TrimPuzzles ();

			SaveChanges ();
		}

		public void ClearBoardFirst() {
			if (PlacedPuzzle.Count > 0) {
				PuzzleWordModel firstWord = PlacedPuzzle [0];

				GenerateAvailablePuzzles();

				// Only the root goes back on the board; AvailablePuzzle keeps every answer as
				// rebuilt above.
				PlacedPuzzle.Add(firstWord);

				PushAnswersToGrid (PlacedPuzzle);

			} else {
				Debug.Log ("No 1st Root Word Placed");
			}
		}

		public void PopulateGrid () {

			loopCount = 0;


			// Each pass adds at most one word, so IterationLimit bounds attempts, not placements:
			// a limit of 50 with a target of 8 stops once 8 words are placed or after 50 tries. A
			// target of 0 or less means no early stop.
			while (loopCount < IterationLimit) {

				loopCount++;

				if (TargetWordOnBoard > 0) {
					if (PlacedPuzzle.Count >= TargetWordOnBoard) {

						break;
					}
				}

				CheckFromPlacedWord ();
			}
		}


		/// <summary>
		/// Regenerates whole layouts until the target count is reached, or, with no target, until
		/// every word is placed; shuffleCount reports how many retries were used.
		/// </summary>
		public void MustFitShuffle() {
			shuffleCount = 0;

			// ReshufflePuzzle rereads the input and starts from a new random root each round.
			while (shuffleCount < IterationLimit) {
				ReshufflePuzzle ();

				if (TargetWordOnBoard > 0) {

					if (PlacedPuzzle.Count >= TargetWordOnBoard) {
						break;
					} else {
						shuffleCount++;
						continue;
					}

				} else {

					// Without a target, success means no answer is left unplaced.
					if (AvailablePuzzle.Count > 0) {
						shuffleCount++;
						continue;
					} else {
						break;
					}

				}

			}

			// Saves after the loop, so the last layout is saved even when the limit runs out.
			SaveChanges ();

			Debug.Log ("MustFitShuffle Completed on iteration " + shuffleCount);
		}


	private void SaveChanges() {
		puzzles_manager.SavePuzzleChanges ();
	}

		/// <summary>
		/// Checks each placed word against the current grid: the cell before its first letter and
		/// the cell after its last must be empty. Logs and stops at the first word that fails.
		/// </summary>
		public void FinalCheckPuzzle() {
		for (int i = 0; i < PlacedPuzzle.Count; i ++) {
			PuzzleOrientation orintation = PlacedPuzzle [i].orientation;

			Vector2 post = PlacedPuzzle [i].position;
			int wordLength = PlacedPuzzle [i].WordLength ();

			Vector2 lastPost = Vector2.zero;
			if (orintation == PuzzleOrientation.VERTICAL) {
				// The end is one past the last letter, so a vertical word of length 4 at (2,1)
				// ends at (2,5), the form CheckBeforeAndAfterPostIsSafe expects.
				lastPost = post + new Vector2 (0, wordLength);
			} else {
				lastPost = post + new Vector2 (wordLength, 0);
			}

			if (!CheckBeforeAndAfterPostIsSafe(orintation, post, lastPost)) {
				Debug.LogError ("Puzzle is Not Save, at index : " + i);
				return;
			}

		}

		Debug.Log ("<color=lime>Puzzle is Save</color>");
		}



		/// <summary>
		/// Save to JSON
		/// </summary>
		public void SaveToJSON() {

		// Timestamp from unpadded UTC fields, each read from its own UtcNow call.
		string dateString = DateTime.UtcNow.Year + "_" + DateTime.UtcNow.Month + "_" + DateTime.UtcNow.Day + "_" + DateTime.UtcNow.Hour + "hr_" + DateTime.UtcNow.Minute + "min_" + DateTime.UtcNow.Second + "sec";
		string fileName = "Puzzle_" + dateString;
		string output = JsonConvert.SerializeObject (PlacedPuzzle);

		string filePath = Application.dataPath + "/_TTSTrivia Generator/Data/" + fileName + ".txt";
		Debug.Log (System.DateTime.Now.ToString () + "<color=magenta> SaveToJSON   " + fileName + "</color>", this);


		// CreateDirectory does nothing when the folder exists, so repeated saves only add new
		// files.
		Directory.CreateDirectory (Path.GetDirectoryName (filePath));
		File.WriteAllText (filePath, output);

		Debug.Log ("JSON : " + output);
		Debug.Log ("<color=lime>Dir : " + filePath + "</color>");
		}


		/// <summary>
		/// Crop Puzzle 
		/// Align All Cluster Puzzle Into Top Left
		/// </summary>
		public void TrimPuzzles() {
			// Needs at least one placed word. Finds the smallest start x and y over all words and
			// shifts every word by them: starts at (3,2) and (5,1) shift by (3,1) to (0,1) and
			// (2,0).
			PuzzleWordModel pwm = PlacedPuzzle [0];

			int minCoorX = (int)pwm.position.x;
			int maxCoorX = (int)pwm.LastPost ().x;
			int minCoorY = (int)pwm.position.y;

			for(int i = 1; i < PlacedPuzzle.Count; i ++) {
				pwm = PlacedPuzzle [i];

				if ((int)pwm.position.x < minCoorX)
					minCoorX = (int)pwm.position.x;

				if ((int)pwm.LastPost().x-1 > maxCoorX)
					maxCoorX = (int)pwm.LastPost().x-1;

				if ((int)pwm.position.y < minCoorY)
					minCoorY = (int)pwm.position.y;


			}

			for(int i = 0; i < PlacedPuzzle.Count; i ++) {
				PlacedPuzzle[i].position = PlacedPuzzle[i].position - new Vector2(minCoorX, minCoorY);
			}




			// Positions were changed in place, so the grid is redrawn from them.
			PushAnswersToGrid (PlacedPuzzle);

			UpdateDebugText ();
		}

		private void UpdateDebugText() {

			// Answers not on the board; 10 answers with 7 placed shows 3.
			int availableWord = PuzzleAnswersList.Count-PlacedPuzzle.Count;

			txtTotalWord.text = "Total Word : " + PuzzleAnswersList.Count;
			txtAvailableWord.text = "Available Word : " + availableWord;
			txtPlacedWord.text = "Placed Word : " + PlacedPuzzle.Count;
		}


		public void GeneratePuzzleViewFormPlaced() {

			grid_generator.Answers = PlacedPuzzle;
			grid_generator.GeneratePuzzleWord ();
		}

	public void PushAnswersToGrid(List<PuzzleWordModel> data) {
		grid_generator.Answers = data;
		grid_generator.GeneratePuzzleWord ();
	}


	/// <summary>
	/// GetData refreshes PuzzleAnswersList from the input so the counters match, then the given
	/// list becomes the board.
	/// </summary>
	public void SetGrids(List<PuzzleWordModel> data) {
		GetData ();

		PlacedPuzzle = data;

		grid_generator.Answers = PlacedPuzzle;
		grid_generator.GeneratePuzzleWord ();

		UpdateDebugText ();
	}

	private void TrimAvailableFromPlaced() {
		Debug.Log ("TrimAvailableFromPlaced");
	}

		//remain only on placed puzzle;
		public void ReloadDataFromJSON(List<PuzzleWordModel> data) {
		// Nothing is left available; the answer text is rebuilt from the loaded words with a
		// trailing comma, which a later split drops as an empty piece.
		AvailablePuzzle = new List<PuzzleWordModel> ();

		PuzzleAnswers = string.Empty;
		for (int i = 0; i < data.Count; i ++) {
			PuzzleAnswers += data[i].word + ",";
		}

		PlacedPuzzle = data;

		PushAnswersToGrid (PlacedPuzzle);
		}


		#region Remake From Scratch
		/// <summary>
		/// GenerateAvailablePuzzles empties the board, then one random answer becomes the root at a
		/// random spot.
		/// </summary>
		public void RandomFirstWordPost() {

			GenerateAvailablePuzzles ();

			int randIndex = UnityEngine.Random.Range(0, PuzzleAnswersList.Count);

			PuzzleWordModel rootWord = new PuzzleWordModel ( PuzzleAnswersList [randIndex]);

			// Random.Range over ints excludes 10, so 6 to 9, 4 of 10 outcomes, give horizontal and
			// 0 to 5 give vertical.
			if (UnityEngine.Random.Range (0, 10) > 5) {
				rootWord.orientation = PuzzleOrientation.HORIZONTAL;
			} else {
				rootWord.orientation = PuzzleOrientation.VERTICAL;
			}

			int wordLength = rootWord.word.Length;

			// An answer longer than the grid along its orientation is not placed, so PlacedPuzzle stays empty.
			if (wordLength > (rootWord.orientation == PuzzleOrientation.HORIZONTAL ? grid_generator.GRID_MAX_WIDTH : grid_generator.GRID_MAX_HEIGHT))
				return;

			// X and Y are drawn separately; only the axis the word runs along is constrained.
			int coorX = GetRandomX (wordLength, rootWord.orientation);
			int coorY = GetRandomY (wordLength, rootWord.orientation);

			rootWord.position = new Vector2 (coorX, coorY);

			PlacedPuzzle.Add (rootWord);

			ReAssignAvailablePuzzle ();

			PushAnswersToGrid (PlacedPuzzle);

			PossibleCrossPuzzle = new List<PuzzleWordModel> ();
			TruePossibleCrossPuzzle = new List<PuzzleWordModel>();
		}

		/// <summary>
		/// Offers every answer whose text is not on the board, as fresh PuzzleWordModel objects.
		/// </summary>
		private void ReAssignAvailablePuzzle() {
			AvailablePuzzle = new List<PuzzleWordModel> ();

			for(int i = 0; i < PuzzleAnswersList.Count; i ++) {

				if (!isPlacedPuzzleHaveThisWord (PuzzleAnswersList [i])) {
					PuzzleWordModel pwm = new PuzzleWordModel (PuzzleAnswersList [i]);
					AvailablePuzzle.Add (pwm);
				}

			}


		}



		private int GetRandomX(int word_length, PuzzleOrientation orientation) {

			// Retries recursively until the word fits along its own axis; RandomFirstWordPost passes
			// only words no longer than the grid there.
			int result = UnityEngine.Random.Range (0, grid_generator.GRID_MAX_WIDTH);

			// Range(0, width) yields 0..width-1; with width 10 a horizontal word of 4 accepts 0 to
			// 6, and a vertical word accepts any column.
			if (result + word_length > grid_generator.GRID_MAX_WIDTH && orientation == PuzzleOrientation.HORIZONTAL)
				return GetRandomX(word_length, orientation);
			else
				return result;
		}

		private int GetRandomY(int word_length, PuzzleOrientation orientation) {
			int result = UnityEngine.Random.Range (0, grid_generator.GRID_MAX_HEIGHT);

			// Same rule vertically: with height 10, a vertical word of 4 needs a start row of 6 or
			// less.
			if (result + word_length > grid_generator.GRID_MAX_HEIGHT && orientation == PuzzleOrientation.VERTICAL)
				return GetRandomY(word_length, orientation);
			else
				return result;
		}


		/// <summary>
		/// Check Placed Word if has any compatible charater, then put any 
		/// possible word cross 
		/// </summary>
		private void CheckFromPlacedWord() {
			// The parent is any placed word chosen at random, so repeated calls spread crossings
			// over the board; PlacedPuzzle must not be empty.
			PuzzleWordModel workingWord = PlacedPuzzle [UnityEngine.Random.Range (0, PlacedPuzzle.Count)];


			PossibleCrossPuzzle = new List<PuzzleWordModel> ();
			TruePossibleCrossPuzzle = new List<PuzzleWordModel> ();

			for (int i = 0; i < AvailablePuzzle.Count; i ++) {
				if (IsHaveCrossWord (workingWord.word, AvailablePuzzle [i].word)) {
					PossibleCrossPuzzle.Add (AvailablePuzzle [i]);
				}
			}

			// Each valid crossing found is appended to TruePossibleCrossPuzzle.
			for (int i = 0; i < PossibleCrossPuzzle.Count; i++) {
				IsCrossCoordinatesOkay (workingWord, PossibleCrossPuzzle [i]);
			}



			if (TruePossibleCrossPuzzle.Count > 0) {
				// One valid crossing is chosen at random and added only if that answer isn't on
				// the board yet; the grid is redrawn at once so the next attempt's checks see the
				// new letters.
				PuzzleWordModel coorOkayWord = TruePossibleCrossPuzzle [UnityEngine.Random.Range (0, TruePossibleCrossPuzzle.Count)];

				if (!isPlacedPuzzleHaveThisWord (coorOkayWord.word)) {
					PlacedPuzzle.Add (coorOkayWord);
					ReAssignAvailablePuzzle ();
					PushAnswersToGrid (PlacedPuzzle);
				}
			}

		}


		/// <summary>
		/// Plain string equality over every placed word; answers are already uppercased, so case
		/// never differs.
		/// </summary>
		private bool isPlacedPuzzleHaveThisWord(string word) {
			bool result = false;
			for (int i = 0; i < PlacedPuzzle.Count; i++) {
				if (PlacedPuzzle [i].word == word) {
					result = true;
				}
			}

			return result;
		}


		/// <summary>
		/// Check the possible Puzzle Cross char match
		/// </summary>
		/// <returns><c>true</c>, if have cross word was ised, <c>false</c> otherwise.</returns>
		/// <param name="word1">Word1.</param>
		/// <param name="word2">Word2.</param>
		private bool IsHaveCrossWord(string word1, string word2) {
			// Quick filter: true at the first letter the words share, so CAT and ACE match on C.
			bool result = false;

			char[] word1_chars = word1.ToCharArray ();
			char[] word2_chars = word2.ToCharArray ();

			for (int i = 0; i < word1_chars.Length; i++) {
				for (int y = 0; y < word2_chars.Length; y++) {

					string char_word1 = word1_chars [i].ToString ();
					string char_word2 = word2_chars [y].ToString ();

					if (char_word1.Equals (char_word2)) {
						result = true;
						return result;
					}

				}
			}

			return result;
		}

		/// <summary>
		/// The Checker for Is possible cross word In Safe board limit
		/// </summary>
		/// <returns><c>true</c>, if cross coordinates okay was ised, <c>false</c> otherwise.</returns>
		/// <param name="parent">Parent.</param>
		/// <param name="child_candidate">Child Candidate.</param>
		private bool IsCrossCoordinatesOkay(PuzzleWordModel parent, PuzzleWordModel child_candidate) {
			// For each pair of equal letters, parent letter i and candidate letter y, the
			// candidate is laid perpendicular so its letter y sits on the parent's letter i.
			bool result = true;

			char[] parent_chars = parent.word.ToCharArray();
			char[] child_candidate_chars = child_candidate.word.ToCharArray();


			// Cells the parent covers, used later to skip the side-neighbour check where the
			// candidate crosses it.
			List<Vector2> ParentLetterCoordinates = new List<Vector2>();

			for(int x = 0; x < parent_chars.Length; x++) {

				Vector2 parentCoordinate;

				if (parent.orientation == PuzzleOrientation.HORIZONTAL) {
					parentCoordinate = parent.position + new Vector2 (x, 0);
				}
				else {
					parentCoordinate = parent.position + new Vector2 (0, x);
				}

				ParentLetterCoordinates.Add (parentCoordinate);
			}

			for (int i = 0; i < parent_chars.Length; i++) {
				for (int y = 0; y < child_candidate_chars.Length; y++) {

					string char_parent = parent_chars [i].ToString ();
					string char_child_candidate = child_candidate_chars [y].ToString ();

					if (char_parent.Equals (char_child_candidate)) {

						PuzzleOrientation target_child_orientation;
						Vector2 target_child_Post = new Vector2(0, 0);
						Vector2 target_child_end = new Vector2(0, 0);


						//Horizontal
						if (parent.orientation == PuzzleOrientation.HORIZONTAL) {
							target_child_orientation = PuzzleOrientation.VERTICAL;

							// With parent CAT horizontal at (2,5) and candidate ACE, the A pair (i
							// 1, y 0) starts ACE at (3,5), running to end (3,8), one past its last
							// letter.
							target_child_Post = parent.position + new Vector2(i, 0 - y);
							target_child_end = target_child_Post + new Vector2(0, child_candidate.WordLength());

						}
							//Vertical
						else {
							target_child_orientation = PuzzleOrientation.HORIZONTAL;

							// Vertical parent: the candidate runs horizontally, shifted back by y
							// and along the parent by i.
							target_child_Post = parent.position + new Vector2(0 - y, i);
							target_child_end = target_child_Post + new Vector2(child_candidate.WordLength(), 0);
						}


						// Checks run in order and stop at the first failure: grid bounds, the
						// cells just outside both ends, then every cell the word covers.
						result = CheckIsCoordinatesOutOfLimit (target_child_orientation, target_child_Post, target_child_end);
						
						if (result)
							result = CheckBeforeAndAfterPostIsSafe (target_child_orientation, target_child_Post, target_child_end);


						if (result)
							result = CheckIsWordLinesNotCrossingWithOtherPuzzle (
								char_child_candidate,
								target_child_Post,
								child_candidate,
								target_child_orientation, 
								ParentLetterCoordinates
							);


						if (result) {

							PuzzleWordModel truePossibleCross = child_candidate;
							truePossibleCross.position = target_child_Post;
							truePossibleCross.orientation = target_child_orientation;

							TruePossibleCrossPuzzle.Add (truePossibleCross);
						}
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Check is out of board border
		/// </summary>
		/// <returns><c>true</c>, if coordinates out of limit was ised, <c>false</c> otherwise.</returns>
		/// <param name="target_child_orientation">Target child orientation.</param>
		/// <param name="target_child_Post">Target child post.</param>
		/// <param name="target_child_end">Target child end.</param>
		private bool CheckIsCoordinatesOutOfLimit(PuzzleOrientation target_child_orientation, Vector2 target_child_Post, Vector2 target_child_end) {
			// True when the span stays inside the grid; the end is exclusive, so with width 10 a
			// start of 6 and length 4 ends at 10 and passes, while a start of -1 fails.
			bool result = true;

			if (target_child_orientation == PuzzleOrientation.HORIZONTAL) {
				if (target_child_Post.x < 0)
					result = false;

				if (target_child_end.x > grid_generator.GRID_MAX_WIDTH)
					result = false;

			} else {

				if (target_child_Post.y < 0)
					result = false;

				if (target_child_end.y > grid_generator.GRID_MAX_HEIGHT)
					result = false;

			}


			return result;
		}


		/// <summary>
		/// Check does the parent Coordinate has Letter before and after word CHild
		/// </summary>
		/// <returns><c>true</c>, if before and after post is save was ised, <c>false</c> otherwise.</returns>
		/// <param name="target_child_orientation">Target child orientation.</param>
		/// <param name="target_child_Post">Target child post.</param>
		/// <param name="target_child_end">Target child end.</param>
		private bool CheckBeforeAndAfterPostIsSafe(PuzzleOrientation target_child_orientation, Vector2 target_child_Post, Vector2 target_child_end) {
			// False when the cell before the start or the cell at the exclusive end holds a
			// letter, so a new word never runs straight into another; cells past the grid edge are
			// not checked.
			bool result = true;

			string letter = string.Empty;

			//Horizontal
			if (target_child_orientation == PuzzleOrientation.HORIZONTAL) {

				int coorXA = (int)target_child_Post.x-1;
				int coorXB = (int)target_child_end.x;

				if (coorXA >= 0) {
					letter = grid_generator.GetGridAtCoor (coorXA, (int)target_child_Post.y).Letter;
					if (letter != string.Empty)
						result = false;
				}


				if (coorXB < grid_generator.GRID_MAX_WIDTH) {
					letter = grid_generator.GetGridAtCoor (coorXB, (int)target_child_Post.y).Letter;
					if (letter != string.Empty)
						result = false;
				}

			} else { //vertical

				int coorYA = (int)target_child_Post.y-1;
				int coorYB = (int)target_child_end.y ;

				if (coorYA >= 0) {
					letter = grid_generator.GetGridAtCoor ((int)target_child_Post.x, coorYA).Letter;
					if (letter != string.Empty)
						result = false;
				}


				if (coorYB < grid_generator.GRID_MAX_HEIGHT) {
					letter = grid_generator.GetGridAtCoor ((int)target_child_Post.x, coorYB).Letter;
					if (letter != string.Empty)
						result = false;
				}
			}



			return result;
		}


		/// <summary>
		/// Check Is Word Lines will not Create another Crossing  Puzzle
		/// </summary>
		/// <returns><c>true</c>, if word lines not crossing with other puzzle was ised, <c>false</c> otherwise.</returns>
		/// <param name="childLetter">Child letter.</param>
		/// <param name="target_child_Post">Target child post.</param>
		/// <param name="child_candidate">Child candidate.</param>
		/// <param name="target_child_orientation">Target child orientation.</param>
		/// <param name="ParentLetterCoordinates">Parent letter coordinates.</param>
		private bool CheckIsWordLinesNotCrossingWithOtherPuzzle(string childLetter, Vector2 target_child_Post, 
			PuzzleWordModel child_candidate, PuzzleOrientation target_child_orientation, List<Vector2> ParentLetterCoordinates) {
			bool result = true;

			int coorX = 0; int coorY = 0;
			string letter = string.Empty;

			// Walks every cell the candidate would cover along its orientation.
			for (int i = 0; i < child_candidate.WordLength (); i++) {


				if (target_child_orientation == PuzzleOrientation.HORIZONTAL) {
					coorX = (int)(target_child_Post.x + i);
					coorY = (int)(target_child_Post.y);
				} else {
					coorX = (int)target_child_Post.x;
					coorY = (int)(target_child_Post.y + i);
				}

				letter = grid_generator.GetGridAtCoor (coorX, coorY).Letter;

				// Each cell must be empty or already hold the new word's own letter there; any other
				// letter clashes.
				if (letter != child_candidate.word [i].ToString () && letter != string.Empty)
					result = false;




				Vector2 itemCoor = new Vector2 (coorX, coorY);

				// Away from the crossing, both cells beside this one across the word's direction
				// must be empty, so the word isn't laid flush against others; at the parent's
				// cells this is skipped, since the parent's letters sit there.
				if (!ParentLetterCoordinates.Contains (itemCoor)) {

					//Horizontal
					if (target_child_orientation == PuzzleOrientation.HORIZONTAL) {


						if (coorY+1 < grid_generator.GRID_MAX_HEIGHT) {

							letter = grid_generator.GetGridAtCoor (coorX, coorY+1).Letter;

							if (letter != string.Empty)
								result = false;
						}


						//Bottom
						if (coorY-1 >= 0) {

							letter = grid_generator.GetGridAtCoor (coorX, coorY-1).Letter;
							if (letter != string.Empty)
								result = false;
						}

					} else {

						//Right
						if (coorX+1 < grid_generator.GRID_MAX_WIDTH) {

							letter = grid_generator.GetGridAtCoor (coorX+1, coorY).Letter;
							if (letter != string.Empty)
								result = false;
						}

						//Left
						if (coorX-1 >= 0) {
							letter = grid_generator.GetGridAtCoor (coorX-1, coorY).Letter;
							if (letter != string.Empty)
								result = false;

						}

					}


				}
			}

			return result;
		}
		#endregion Remake From Scratch


}
