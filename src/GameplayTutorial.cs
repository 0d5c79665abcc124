/*
 * Runs a one-time guided walkthrough of the gameplay screen, driven by game events and clicks on
 * overlay buttons. The steps run in a fixed order: question, answer slot, keyboard, the three hint
 * buttons, then the result button. nextState holds the step ShowTutorial accepts and advances by
 * one on each success. canPlayAnimation gates showing and hiding the dark overlay; it is switched
 * off while the player types and after the last hint, and back on by the correct-answer and
 * puzzle-completed events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameplayTutorial : MonoBehaviour
{
    public GameObject gameplay_tutorial_screen, puzzleQuestion,screenBlocker;
    public TUTORIAL_GAMEPLAY_STATE nextState;

    public int gameplayStepCount;
    public UIButton hint1Btn, hint2Btn, hint3Btn,nextResultBtn,
                    puzzleQuestionBtn, puzzleLetterBtn;
   
    public TweenAlpha windowTween;

    public List<GameplayKeyboardItem> keyboardItems;
    public UIGrid KeyboardGrid;
    public GameObject keyboardItem;

    public TutorialDialogController tutorialDialog;
    public PointerController pointer;

    public List<UISprite> letter;
    public UILabel tutorialQuestion;
    
    public bool canPlayAnimation;

    /// <summary>
    /// Starts at -1 because EnableKeyboard increments before indexing, so its first call, made
    /// while building the keyboard, enables key 0.
    /// </summary>
    private int keyboardPressCount = -1;
    private int numOfFirstWordLetter;
    private TutorialController tutorialController;
    private System.Action hideCallback;

    /// <summary>
    /// Indexed by the integer value of the state passed to ShowTutorial, so the entries must stay
    /// in the enum's order; the START step never reads its entry.
    /// </summary>
    private string[] textDialog = new string[] {
        string.Empty,
        "Pilih kolom jawaban",
        "Susun huruf jawaban",
        "BUKA untuk membuka 1 huruf di kolom", // membuka satu huruf
        "HAPUS untuk menghapus 1 huruf dari kolom ", // menghapus satu huruf
        "SPESIAL untuk membuka 3 huruf dari kolom acak", // membuka 3 huruf
        "Klik disini untuk membuka tebakan trivia berikutnya", // klik disini untuk lanjut
    };

    #region UNITY DEFAULT CALLBACK

    void OnEnable()
    {
        UI_Event.OnScreenAnchoredE += UI_Event_OnScreenAnchoredE;
        GameplayEvents.onGameplayPuzzleGeneratedE += OnGameplayPuzzleGenerated;
        GameEvents.onCorrectAnsweredE += OnCorrectAnswer;
        GameplayEvents.OnKeyboardPressedE += OnKeyboardPressed;
        GameEvents.onCompletedPuzzleE += onCompletedPuzzle;
        GameplayEvents.OnFocusGameWordE += onPuzzleInitialized;
        GameEvents.onGoToGameplayTutorialE += GoToTutorial;
    }

    void OnDisable()
    {
        UI_Event.OnScreenAnchoredE -= UI_Event_OnScreenAnchoredE;
        GameplayEvents.onGameplayPuzzleGeneratedE -= OnGameplayPuzzleGenerated;
        GameEvents.onCorrectAnsweredE -= OnCorrectAnswer;
        GameEvents.onCompletedPuzzleE -= onCompletedPuzzle;
        GameplayEvents.OnKeyboardPressedE -= OnKeyboardPressed;
        GameplayEvents.OnFocusGameWordE -= onPuzzleInitialized;
        GameEvents.onGoToGameplayTutorialE -= GoToTutorial;
    }

    void Start()
    {

     
        tutorialController = GetComponentInParent<TutorialController>();

        // With the tutorial already completed, disabling the component runs OnDisable, which
        // removes the event handlers so no step can start.
        if (GameController.Instance.player_progress.IS_GAMEPLAY_TUTORIAL_COMPLETED)
        {
            gameplay_tutorial_screen.SetActive(false);
            this.enabled = false;
            return;
        }

      

        canPlayAnimation = true;

        
        nextState = TUTORIAL_GAMEPLAY_STATE.START;

        // Each overlay hint button is placed over the position the tutorial controller reports for
        // its real counterpart.
        NGUIMath.OverlayPosition(hint1Btn.transform, tutorialController.GetButtonPosition(BUTTON_TUTORIAL.HINT_1));
        NGUIMath.OverlayPosition(hint2Btn.transform, tutorialController.GetButtonPosition(BUTTON_TUTORIAL.HINT_2));
        NGUIMath.OverlayPosition(hint3Btn.transform, tutorialController.GetButtonPosition(BUTTON_TUTORIAL.HINT_3));
        NGUIMath.OverlayPosition(nextResultBtn.transform, tutorialController.GetButtonPosition(BUTTON_TUTORIAL.RESULT_NEXT));

        
        // The question, answer-slot and hint handlers clear their own button's onClick after a
        // valid click, so those steps fire once.
        hint1Btn.onClick.Add(new EventDelegate(OnHintBukaPresssed));
        hint2Btn.onClick.Add(new EventDelegate(OnHintHapusPressed));
        hint3Btn.onClick.Add(new EventDelegate(OnHintSpecialPressed));
        nextResultBtn.onClick.Add(new EventDelegate(OngameplayTuturialCompleted));
        puzzleQuestionBtn.onClick.Add(new EventDelegate(SelectPuzzleTutorial));
        puzzleLetterBtn.onClick.Add(new EventDelegate(OnPuzzleSelected));

        
    }

    #endregion

    #region INGAMES LISTENERS

    /// <summary>
    /// Needs a non-empty list; focusing the first word raises the event that onPuzzleInitialized
    /// handles.
    /// </summary>
    private void OnGameplayPuzzleGenerated(List<GameplayPuzzleWord> words)
    {
        GameplayEvents.OnFocusGameWord(words[0]);
    }

    private void UI_Event_OnScreenAnchoredE()
    {
        gameplay_tutorial_screen.SetActive(false);
    }

    #endregion

    #region FUNCTIONS

    /// <summary>
    /// Marks the tutorial as shown, selects level 0 of the tutorial category and opens the gameplay
    /// screen.
    /// </summary>
    private void GoToTutorial()
    {
        gameplay_tutorial_screen.SetActive(true);

        UI_Controller.Instance.tutorialController.isGameplayTutorialShown = true;

        PuzzleDatabase.Instance.currentSelectedCategory = PuzzleDatabase.Instance.tutorialCategory;

        GameEvents.OnLevelSelected(PuzzleDatabase.Instance.tutorialCategory, 0);

        UI_Controller.Instance.EnterFromStart(MAIN_SCREEN_NAMES.GAME_PLAY);
    }

    /// <summary>
    /// Sizes puzzleLetterBtn to cover the whole word by centering it on the middle letter and
    /// stretching it along the word. For 5 letters 60 wide, it sits on letter 2 and becomes 300
    /// wide, already centered; for 4 letters, letter 2 lies half a letter past the true center, so
    /// the widget shifts back 30 units.
    /// </summary>
    private void GeneratePuzzleLetter(GameplayPuzzleWord word)
    {
        UIWidget letterWidget = puzzleLetterBtn.GetComponent<UIWidget>();
        // The first letter's width sets both sides of every overlay.
        int letterWidth = word.LetterItems[0].GetComponent<UISprite>().width;
        numOfFirstWordLetter = word.LetterItems.Count;
        Transform targetTransform = word.LetterItems[numOfFirstWordLetter / 2].transform;

        
        letterWidget.width = letterWidth;
        letterWidget.height = letterWidth;
        NGUIMath.OverlayPosition(letterWidget.transform, targetTransform);

        if (word.Progress.WordModel.orientation == PuzzleOrientation.HORIZONTAL)
        {
            letterWidget.width = letterWidth * numOfFirstWordLetter;

            if (numOfFirstWordLetter % 2 == 0)
            {
                letterWidget.transform.localPosition -= new Vector3(letterWidth/2, 0, 0);
            }
        }
        else
        {
            // The upward shift assumes later letters sit lower on screen.
            letterWidget.height = letterWidth * numOfFirstWordLetter;

            if (numOfFirstWordLetter % 2 == 0)
            {
                letterWidget.transform.localPosition += new Vector3(0, letterWidth / 2, 0);
            }
        }

        letterWidget.ResizeCollider();

        // The letter list must hold at least as many sprites as the word has letters; each overlay
        // copies its letter's size and position.
        for (int i = 0; i < word.LetterItems.Count; i++)
        {
            letter[i].width = letterWidth;
            letter[i].height = letterWidth;
            NGUIMath.OverlayPosition(letter[i].transform, word.LetterItems[i].transform);
            letter[i].gameObject.SetActive( true);
        }
    }

    /// <summary>
    /// Builds one disabled key per keyboard letter and keeps the grid hidden until the answer slot
    /// is selected; EnableKeyboard then unlocks the first key.
    /// </summary>
    private void GenerateTutorialKeyboardLetter(GameplayPuzzleWord word)
    {
        for (int i = 0; i < word.Progress.KeyboardLetterProgress.Count; i++)
        {
            GameplayKeyboardItem keyboard = SpawnNewItem(); //generate keyboard
            keyboard.transform.localPosition = Vector3.zero;
            keyboard.InitKey(word.Progress.KeyboardLetterProgress[i]);
            keyboardItems.Add(keyboard);
            keyboard._button.enabled = false;
        }

        KeyboardGrid.enabled = true;
        KeyboardGrid.transform.localPosition = Vector3.zero;
        KeyboardGrid.gameObject.SetActive(false);
        EnableKeyboard();
    }

    private GameplayKeyboardItem SpawnNewItem()
    {
        GameObject newChild = Instantiate(keyboardItem, KeyboardGrid.transform);
        newChild.transform.localScale = Vector3.one;
        return newChild.GetComponent<GameplayKeyboardItem>();
    }

    /// <summary>
    /// Unlocks keys one at a time in order, disabling the previous key. With 3 keys, the build call
    /// enables key 0, presses move to keys 1 and 2, and the third press reaches 3 and changes
    /// nothing.
    /// </summary>
    private void EnableKeyboard()
    {
        keyboardPressCount++;

        if(keyboardPressCount == keyboardItems.Count)
        {
            return;
        }

        if (keyboardPressCount>0)
        {
            keyboardItems[keyboardPressCount - 1]._button.enabled = false;
        }
      
        keyboardItems[keyboardPressCount]._button.enabled = true;
  
        // During the build call nextState is still START, so the pointer is left for
        // onPuzzleInitialized to aim at the question.
        if (nextState == TUTORIAL_GAMEPLAY_STATE.REVEAL_HINT)
        {
            pointer.PointTo(keyboardItems[keyboardPressCount].transform);
        }
    }

    /// <summary>
    /// After EnableKeyboard, keyboardPressCount - 1 is the index of the key just pressed and
    /// selects the answer slot: the first press raises the count from 0 to 1 and fills slot 0.
    /// </summary>
    void OnKeyboardPressed(GameplayKeyboardItem item)
    {
        if (nextState == TUTORIAL_GAMEPLAY_STATE.REVEAL_HINT)
        {
            EnableKeyboard();
            letter[keyboardPressCount - 1].GetComponentInChildren<UILabel>().text = item.keyValue;
        }
    }
    /// <summary>
    /// Unsubscribing at the end keeps later word focus changes from rebuilding the overlay and
    /// keyboard.
    /// </summary>
    private void onPuzzleInitialized(GameplayPuzzleWord _focusWord)
    {
        tutorialQuestion.text = GameController.Instance.currentPuzzleProgress.puzzleData.puzzle_questions;
        GeneratePuzzleLetter(_focusWord);
        GenerateTutorialKeyboardLetter(_focusWord);

        ShowTutorial(TUTORIAL_GAMEPLAY_STATE.START);

        pointer.PointTo(tutorialQuestion.transform);

        GameplayEvents.OnFocusGameWordE -= onPuzzleInitialized;
    }

    private void SelectPuzzleTutorial()
    {
        puzzleQuestionBtn.onClick.Clear();

        puzzleQuestion.SetActive(false);
        puzzleLetterBtn.gameObject.SetActive(true);        

        ShowTutorial(TUTORIAL_GAMEPLAY_STATE.QUESTION);

        pointer.PointTo(puzzleLetterBtn.transform);
        gameplayStepCount++;
    }

    /// <summary>
    /// canPlayAnimation is cleared after ShowTutorial, so this step still shows, but later show and
    /// hide calls do nothing while the player types.
    /// </summary>
    private void OnPuzzleSelected()
    {
        puzzleLetterBtn.onClick.Clear();

        KeyboardGrid.gameObject.SetActive(true);

        ShowTutorial(TUTORIAL_GAMEPLAY_STATE.KEYBOARD);

        pointer.PointTo(keyboardItems[0].transform);
        gameplayStepCount++;
        canPlayAnimation = false;
    }

    private void OnCorrectAnswer()
    {
        // Must be set before HideBlackScreen, which returns early while it is false.
        canPlayAnimation = true;

        HideBlackScreen();

        KeyboardGrid.gameObject.SetActive(false);
        puzzleLetterBtn.gameObject.SetActive(false);
                
        hint1Btn.gameObject.SetActive(true);

        // The hint step appears after a 1 second delay, with screenBlocker shown meanwhile.
        StartCoroutine(WaitAndShowTutorial(TUTORIAL_GAMEPLAY_STATE.REVEAL_HINT, 1, hint1Btn.transform));

        GameEvents.onCorrectAnsweredE -= OnCorrectAnswer;
    }

    /// <summary>
    /// Ignores clicks while UI_Controller blocks button presses, then triggers the real hint once
    /// and, when the fade-out finishes, swaps the first hint button for the second.
    /// </summary>
    private void OnHintBukaPresssed()
    {
        if(!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }
        GameplayEvents.OnHint_1();
        hint1Btn.onClick.Clear();

        HideBlackScreen(() => 
        { 
            hint1Btn.gameObject.SetActive(false);
            hint2Btn.gameObject.SetActive(true);
        });

        gameplayStepCount++;
        StartCoroutine(WaitAndShowTutorial(TUTORIAL_GAMEPLAY_STATE.REMOVE_HINT, 1, hint2Btn.transform));
    }

    private void OnHintHapusPressed()
    {
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }
        GameplayEvents.OnHint_2();
        hint2Btn.onClick.Clear();

        HideBlackScreen(() => 
        {
            hint2Btn.gameObject.SetActive(false);
            hint3Btn.gameObject.SetActive(true);
        });

        gameplayStepCount++;
        StartCoroutine(WaitAndShowTutorial(TUTORIAL_GAMEPLAY_STATE.SPECIAL_HINT, 1, hint3Btn.transform));
    }

    private void OnHintSpecialPressed()
    {
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }
        GameplayEvents.OnHint_3();
        hint3Btn.onClick.Clear();

        HideBlackScreen( ()=> {
            hint3Btn.gameObject.SetActive(false);            
        });

        pointer.Hide();
        // Cleared after HideBlackScreen has started, so the fade-out plays but nothing more shows
        // until the puzzle is completed.
        canPlayAnimation = false;
        gameplayStepCount++;       
    }

    /// <summary>
    /// Completion is saved before the result button is pressed, so a later Start skips the tutorial
    /// even if the player never presses it; the result step waits 6 seconds.
    /// </summary>
    void onCompletedPuzzle()
    {
        canPlayAnimation = true;
        GameEvents.onCompletedPuzzleE -= onCompletedPuzzle;

        GameController.Instance.player_progress.IS_GAMEPLAY_TUTORIAL_COMPLETED = true;
        GameController.Instance.SavePlayerProgress();

        nextResultBtn.gameObject.SetActive(true);
        StartCoroutine(WaitAndShowTutorial(TUTORIAL_GAMEPLAY_STATE.RESULT,6, nextResultBtn.transform));

    }

    /// <summary>
    /// Fades the overlay out with the back button disabled; only one callback is kept, so a second
    /// call before the fade ends replaces the first.
    /// </summary>
    private void HideBlackScreen( System.Action callback = null)
    {
        if (!canPlayAnimation)
            return;

        hideCallback = callback;

        UI_Controller.Instance.SettBackButtonState(false);

        windowTween.onFinished.Clear();
        windowTween.onFinished.Add(new EventDelegate(OnHideCallback));
        tutorialDialog.HideDialog();
        windowTween.Play(false);
    }

    void OnHideCallback()
    {
        UI_Controller.Instance.SettBackButtonState(true);
        if(hideCallback != null)
        {
            hideCallback();
        }
    }

    /// <summary>
    /// Runs only when state equals nextState, then advances nextState by one, so steps must be
    /// shown in enum order; a mismatch logs both values and shows nothing.
    /// </summary>
    public void ShowTutorial(TUTORIAL_GAMEPLAY_STATE state)
    {

        if (!canPlayAnimation)
        {
            return;
        }

        if (nextState == state)
        {
            Dictionary<string, object> _event_parameters = new Dictionary<string, object>();
            _event_parameters.Add("state", state.ToString());
            UI_Event.PushAnalytic(GAME_ANALYTIC.T08_TUTORIAL_STEP, _event_parameters);

            // Stays disabled until the fade-in finishes, which also hides screenBlocker.
            UI_Controller.Instance.SettBackButtonState(false);

            UI_Event.PlaySfx(SFXState.hint_02);                      

            windowTween.onFinished.Clear();
            windowTween.onFinished.Add(new EventDelegate(() => {
                UI_Controller.Instance.SettBackButtonState(true);
                screenBlocker.SetActive(false);
            }));

            windowTween.Play(true);

            // START shows no dialog; its pointer is aimed at the question by the caller.
            if (state != TUTORIAL_GAMEPLAY_STATE.START)
            {
                tutorialDialog.ShowDialog(textDialog[(int)state], tutorialDialog.tweenPosition.to.y);
            }
               
            state+=1;
            nextState = state;
        }
        else
        {
            Debug.LogError("ANIMATION TO PLAY : " + state);
            Debug.LogError("ANIMATION TO CURRENT : " + nextState);
        }
    }

    IEnumerator WaitAndShowTutorial(TUTORIAL_GAMEPLAY_STATE state,float delay, Transform pointTo=null)
    {
        screenBlocker.SetActive(true);
        yield return new WaitForSeconds(delay);
        ShowTutorial(state);
        if(pointTo != null)
        {
            pointer.PointTo(pointTo);
        }
    }

    private void OngameplayTuturialCompleted()
    {
        if(!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }
        gameplayStepCount++;
        tutorialController.isGameplayTutorialShown = false;
        UI_Controller.Instance.SettBackButtonState(true);
        UI_Controller.Instance.GoToView(MAIN_SCREEN_NAMES.MAIN_MENU);
        pointer.Hide();
        tutorialDialog.HideDialog();

        gameplay_tutorial_screen.SetActive(false);
        // Disabling the component runs OnDisable, which removes the remaining event handlers.
        this.enabled = false;
    }



    #endregion

}
