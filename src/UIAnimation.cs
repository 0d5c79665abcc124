/*
 * Base for animated screens: Open and Close delegate to overridable enter and exit tweens, passing
 * a never-null wrapper, so subclasses can invoke the callback without checking it.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class UIAnimation : MonoBehaviour
{

    public void Open(Action callback)
    {
        EnterTween(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void Close(Action callback)
    {
        ExitTween(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    protected virtual void EnterTween(Action callback)
    {
    }

    protected virtual void ExitTween(Action callback)
    {
    }
}
