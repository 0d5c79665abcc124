/*
 * Shows one item in the news strip. SetItem stores the index, image URL and callback and rebinds
 * the button, but starts no image load. OnGetSpriteComplete swaps the loader for the sprite when
 * handed one. A click, if UI_Controller allows presses, plays a sound and passes the index to the
 * callback.
 */
using System;
using UnityEngine;

public class UI_Item_ScrollNews : MonoBehaviour
{
    private int index;
    public string imageURL;

    public GameObject ImageLoader;
    public UI2DSprite newsImage;
    public UIButton thisButton;


    private Action<int> my_callback;

    void Start()
    {

    }

    public void SetItem(int _index, string _imageURL, Action<int> callback)
    {
        index = _index;
        imageURL = _imageURL;
        my_callback = callback;

        // Clearing first keeps one handler when the item is set up again.
        thisButton.onClick.Clear();
        thisButton.onClick.Add(new EventDelegate(OnItemCLick));

        Debug.Log("Image Loader Commented , For Now");
    }

    void OnGetSpriteComplete(Sprite result)
    {
        // A null sprite leaves the loader showing and only logs.
        if (result != null)
        {
            ImageLoader.SetActive(false);
            newsImage.gameObject.SetActive(true);
            newsImage.sprite2D = result;
        }
        else
        {
            Debug.Log("Get Sprite Fail");
        }
    }

    void OnItemCLick()
    {
        if (!UI_Controller.Instance.isCanPressButton)
        {
            return;
        }

        UI_Event.PlaySfx(SFXState.button_positive);
        if (my_callback != null) my_callback(index);
    }
}
