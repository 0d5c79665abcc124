using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using MovementEffects;

/// <summary>
/// Builds the letter grid for the current puzzle, sizes it to the parent widget, runs hint 3 and
/// detects completion.
/// </summary>
public class GameplayPuzzleGenerator : MonoBehaviour 
{
    public UILabel label_question;
    [Header("Puzzle List Settings")]
    //size based
    public GameplayPuzzlePool PuzzleItemPool;
    public UIWidget _ParentWidget;

    /// <summary>
    /// Largest x and y grid positions among placed letters, recomputed in ResizeCells.
    /// </summary>
    public int ResizedCellSize;
    public int mostRight;
    public int mostBot;
    
    public List<GameplayPuzzleLetter>PlacedPuzzleLetter;
    public List<GameplayPuzzleLetter>EmptyPuzzleLetter;
    public List<GameplayPuzzleLetter>SelectedHint3PuzzleLetter;
    
    #region Puzzle Generator Data
    [Header("Puzzle Generator Data")]
    public List<GameplayPuzzleWord> puzzle_words;
    private PuzzleProgressModel current_puzzle_progress;

    #endregion
    
    [Header("Puzzle Item Settings")]
    //cell position
    public int SideOffset = 100;
    
    //how many column is fit?
    public int DefaultCellSize = 50;
    public int MaxCellSize = 65;
    
    
    void OnEnable()
    {
        GameEvents.onPoolAllPuzzleLetterE += ClearPuzzles;
        GameEvents.onInitializePuzzleE += InitializePuzzle;
        GameplayEvents.OnHint_3E += OnHint3;
        GameplayEvents.OnGetAnotherRandomWordE += GetRandomWord;
       
    }
    void OnDisable()
    {
        GameEvents.onPoolAllPuzzleLetterE -= ClearPuzzles;
        GameEvents.onInitializePuzzleE -= InitializePuzzle;
        GameplayEvents.OnHint_3E -= OnHint3;
        GameplayEvents.OnGetAnotherRandomWordE -= GetRandomWord;
        
    }
    
    void ClearPuzzles()
    {
        label_question.text = string.Empty;
        PlacedPuzzleLetter = new List<GameplayPuzzleLetter>();
    }
    /// <summary>
    /// Any letter not CORRECT counts as empty here, including letters with a wrong input.
    /// </summary>
    void GetAllEmptyLetter()
    {
        EmptyPuzzleLetter = new List<GameplayPuzzleLetter>();
        for(int i = 0 ; i < PlacedPuzzleLetter.Count;i++)
        {
            if(PlacedPuzzleLetter[i].letterState != LETTER_STATE.CORRECT)
            {
                EmptyPuzzleLetter.Add(PlacedPuzzleLetter[i]);
            }
        }
    }
    
    void OnHint3()
    {
        
        GetAllEmptyLetter();
        SelectedHint3PuzzleLetter = new List<GameplayPuzzleLetter>();
        
        
        // Picks up to three distinct random letters; each is removed after use, so fewer than
        // three remain means fewer picks.
        System.Random rnd = new System.Random();
        for(int i = 0 ; i < 3;i++)
        {
            
            if(EmptyPuzzleLetter.Count>0)
            {
                int iRandom = rnd.Next(EmptyPuzzleLetter.Count);
                SelectedHint3PuzzleLetter.Add(EmptyPuzzleLetter[iRandom]);
                
                GameplayEvents.OnParticleTrail(EmptyPuzzleLetter[iRandom], HintOrigin.HINT_3);
                
                EmptyPuzzleLetter.Remove( EmptyPuzzleLetter[iRandom] );
            }
        }
        UI_Event.PlaySfx(SFXState.hint_01_03);
        
        
        Timing.RunCoroutine(CheckAllWord());
    }
    
    /// <summary>
    /// Waits 1.3 seconds, presumably for the particle trails to land, then rechecks every word,
    /// since hint letters can complete several words.
    /// </summary>
    IEnumerator<float> CheckAllWord()
    {
        yield return Timing.WaitForSeconds(1.3f);
        CheckingAllWOrd();
    }
    
    void CheckingAllWOrd()
    {
        for(int i = 0 ; i < puzzle_words.Count;i++)
        {
            puzzle_words[i].CheckIsWordCompleted();
        }
        for(int i = 0 ; i < puzzle_words.Count;i++)
        {
            if(!puzzle_words[i].Progress.IsCompleted)
            {
                return;
            }
        }
        OnPuzzleCompleted();
    }
    
    void InitializePuzzle()
    {
        GameEvents.OnShowTinionGameplay(true);
        current_puzzle_progress = GameController.Instance.currentPuzzleProgress;
        label_question.text = current_puzzle_progress.puzzleData.puzzle_questions;
        
        puzzle_words = new List<GameplayPuzzleWord>();
        for(int i = 0 ; i < current_puzzle_progress.word_progress.Count;i++)
        {
            puzzle_words.Add(new GameplayPuzzleWord(current_puzzle_progress.word_progress[i]));
        }
        // Letter data must exist for every word before any word sets progress, because shared
        // cells belong to crossing words.
        for(int i = 0 ; i < puzzle_words.Count;i++)
        {
            GenerateGamePuzzleLetterData(puzzle_words[i]);
        }
        for(int i = 0 ; i < puzzle_words.Count;i++)
        {
            puzzle_words[i].SetProgress();
        }
        ResizeCells();
        GameplayEvents.OnGameplayPuzzleGenerated(puzzle_words);
    }
    /// <summary>
    /// Lays out one letter per character starting at the word's position, stepping right for
    /// horizontal and down for vertical.
    /// </summary>
    void GenerateGamePuzzleLetterData(GameplayPuzzleWord gamePuzzleWord)
    {
        List<GameplayPuzzleLetter> letters = new List<GameplayPuzzleLetter>();
        PuzzleWordModel WordModel = gamePuzzleWord.Progress.WordModel;
        Vector2 post = WordModel.position;
        for(int i = 0 ; i < WordModel.word.Length;i++)
        {
            GameplayPuzzleLetter letter = GetGameLetterInThisPosition(post);
            letter.SetUp (i, WordModel.word[i].ToString(), post, gamePuzzleWord);
            
            letter.SetSizeAndGridPost(DefaultCellSize, 0);
            
            
            letters.Add( letter);
            
            if(WordModel.orientation == PuzzleOrientation.HORIZONTAL)
            {
                post+= new Vector2(1,0);
            }
            else if (WordModel.orientation == PuzzleOrientation.VERTICAL)
            {
                post+= new Vector2(0,1);
            }
        }
        gamePuzzleWord.SetLetters(letters);
    }
    
    /// <summary>
    /// Crossing words share the letter object at the same grid position rather than stacking two.
    /// </summary>
    GameplayPuzzleLetter GetGameLetterInThisPosition(Vector2 post)
    {
        for(int i = 0 ; i < PlacedPuzzleLetter.Count;i++)
        {
            if(PlacedPuzzleLetter[i].GridPost == post)
            {
                return PlacedPuzzleLetter[i];
            }
        }
        return GeneratePuzzleLetter();
    }
    GameplayPuzzleLetter GeneratePuzzleLetter()
    {
        GameplayPuzzleLetter gpl= PuzzleItemPool.GetAvailableItem();
        gpl.transform.SetParent(_ParentWidget.transform);
        gpl.transform.localScale = Vector3.one;
        PlacedPuzzleLetter.Add(gpl);
        return gpl;
    }
    
    void ResizeCells()
    {
        mostRight = 0;
        mostBot = 0;
        _ParentWidget.ResetAnchors();
        
        for(int i = 0 ; i < PlacedPuzzleLetter.Count;i++)
        {
            if(PlacedPuzzleLetter[i].GridPost.x > mostRight)
            {
                mostRight = (int)PlacedPuzzleLetter[i].GridPost.x;
            }
            if(PlacedPuzzleLetter[i].GridPost.y > mostBot)
            {
                mostBot = (int)PlacedPuzzleLetter[i].GridPost.y;
            }
        }
        // Cell size fits the rightmost column into the widget width, capped at MaxCellSize.
        // Example: width 600, mostRight 10 gives 60; mostRight 8 gives 75, capped to 65. A grid
        // of column 0 alone divides by 1, so it gets MaxCellSize.
        ResizedCellSize = _ParentWidget.width/(mostRight > 0 ? mostRight : 1);
        if(ResizedCellSize > MaxCellSize)
        {
            ResizedCellSize = MaxCellSize;
        }
        
        int leftover = (_ParentWidget.width - (mostRight*ResizedCellSize));
        // Centres the grid using whole cells of spare width: width 600, mostRight 8, size 65
        // leaves 80, one whole cell, so offset 32.
        int Offset = (((leftover/ResizedCellSize)*ResizedCellSize)/2);
        
        for(int i = 0 ; i < PlacedPuzzleLetter.Count;i++)
        {
            PlacedPuzzleLetter[i].SetSizeAndGridPost(ResizedCellSize, Offset);
            // Toggling the object off and on restarts its enable handling after the size change.
            PlacedPuzzleLetter[i].gameObject.SetActive(false);
            PlacedPuzzleLetter[i].gameObject.SetActive(true);
        }
        
        // Height fits the lowest row plus 100 units, never below 665.
        int iheight = (mostBot*ResizedCellSize+100);
        if(iheight < 665)
        iheight = 665;
        _ParentWidget.height = iheight;
        UI_Event.OnPuzzleResized();
        UI_Event.OnLetterAnimationResized(ResizedCellSize);
    }
    
    void GetRandomWord()
    {
        for(int i = 0 ;i < puzzle_words.Count;i++)
        {
            // A word whose tiles were all opened through its crossings counts as completed here.
            puzzle_words[i].CheckIsWordCompleted();
            if(!puzzle_words[i].Progress.IsCompleted)
            {
                GameplayEvents.OnFocusGameWord(puzzle_words[i]);
                GameplayEvents.OnSetHintButton(true);
                
                return;
            }
        }
        OnPuzzleCompleted();
    }
    
    void Update()
    {
        #if UNITY_EDITOR
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            OnPuzzleCompleted();
        }
        #endif
    }
    
    /// <summary>
    /// Guarded twice so completion events fire only once even if several paths report completion.
    /// </summary>
    void OnPuzzleCompleted()
    {
        if(current_puzzle_progress.IsCompleted)
        {
            return;
        }
        StartCoroutine(ShowCompleted());
    }
    
    IEnumerator ShowCompleted()
    {
        if(GameController.Instance.currentPuzzleProgress.IsCompleted)
        {
            yield break;
        }
        // Marked complete before the wait so a second call during the 0.4 second delay exits
        // early.
        GameController.Instance.currentPuzzleProgress.SetCompleted();
        yield return new WaitForSeconds(0.4f);
        GameEvents.OnCompletedPuzzle();
    }
}
