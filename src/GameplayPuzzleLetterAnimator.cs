/*
 * Maps each LetterState to one UIPlayTween on a letter cell. Highlight states play their tween
 * forward and the matching RELEASE states play the same tween backward; effect states only play
 * forward. ResetState plays the reset tween forward.
 */
using UnityEngine;
using TTL;

public class GameplayPuzzleLetterAnimator : MonoBehaviour 
{
    public UIPlayTween RESET_HIGHLIGHT_WORD;
    public UIPlayTween HIGHLIGHT_WORD;      // opacity toogle
    public UIPlayTween HIGHLIGHT_LETTER;    // tinkle anim
    public UIPlayTween EFFECT_FILL;
    public UIPlayTween EFFECT_DELETE;
    public UIPlayTween EFFECT_CORRECT;
    public UIPlayTween EFFECT_WRONG;
    public UIPlayTween EFFECT_HINT;

    public void ResetState()
    {
        RESET_HIGHLIGHT_WORD.Play(true);
    }

    /// <summary>
    /// Any state without a case here plays nothing.
    /// </summary>
    public void SetState(LetterState state)
    {
        switch (state)
        {
            case LetterState.RELEASE_HIGHLIGHT_WORD:
                HIGHLIGHT_WORD.Play(false);
                break;
            case LetterState.RELEASE_HIGHLIGHT_LETTER:
                HIGHLIGHT_LETTER.Play(false);
                break;
            case LetterState.HIGHLIGHT_WORD:
                HIGHLIGHT_WORD.Play(true);
                break;
            case LetterState.HIGHLIGHT_LETTER:
                HIGHLIGHT_LETTER.Play(true);
                break;
            case LetterState.EFFECT_FILL:
                EFFECT_FILL.Play(true);
                break;
            case LetterState.EFFECT_DELETE:
                EFFECT_DELETE.Play(true);
                break;
            case LetterState.EFFECT_CORRECT:
                EFFECT_CORRECT.Play(true);
                break;
            case LetterState.EFFECT_WRONG:
                EFFECT_WRONG.Play(true);
                break;
            case LetterState.EFFECT_HINT:
                EFFECT_HINT.Play(true);
                break;
        }
    }
}
