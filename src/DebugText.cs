/*
 * Appends lines to an optional label through a static instance, falling back to the Unity console.
 */
using UnityEngine;

public class DebugText : MonoBehaviour
{
    public UILabel debugText;

    static public DebugText Instance;

    void Awake()
    {
        Instance = this;
    }

    public void SetText(string text)
    {
        if (debugText != null)
            debugText.text += "\n" + text;
        else
            Debug.Log(text);
    }
}
