/*
 * Places a pooled effect object at a letter's position for each game VFX event, taking sparkles
 * and rectangles from separate pools. The switch has no default, so any other effect value shows
 * nothing.
 */
using UnityEngine;

public class GameplayPuzzleEffectManager : MonoBehaviour 
{
    public GameObjectPool PoolSparkle;
    public GameObjectPool PoolRect;
    
    void OnEnable()
    {
        GameplayEvents.GameVFXE += GameplayEvents_GameVFXE;
    }
    void OnDisable()
    {
        GameplayEvents.GameVFXE -= GameplayEvents_GameVFXE;
    }
    
    void GameplayEvents_GameVFXE (Transform letter_post, PUZZLE_EFFECT effect)
    {
        switch(effect)
        {
            case PUZZLE_EFFECT.SPARKLE:
                GameObject go = PoolSparkle.GetAvailableItem();
                go.transform.position = letter_post.position;
                go.SetActive(true);
                break;
            case PUZZLE_EFFECT.RECTANGLE:
                go = PoolRect.GetAvailableItem();
                go.transform.position = letter_post.position;
                go.SetActive(true);
            break;
        }
    }
}
