/*
 * Hides the shop object on a back-button event or Escape press; onShop is set true on each enable,
 * so only the first request per opening deactivates it.
 */
using UnityEngine;

public class ShopScreenManager : MonoBehaviour
{
    [SerializeField]
    private bool onShop;

    private void OnEnable()
    {
        ScreenEventManager.onBackBtnPressedE += OnBackBtnPressed;
        onShop = true;
    }


    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnPressed();
        }
    }

    private void OnBackBtnPressed()
    {
        if (onShop)
        {
            onShop = false;
            // Deactivating runs OnDisable, which unsubscribes from the back event.
            gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        ScreenEventManager.onBackBtnPressedE -= OnBackBtnPressed;
    }
}
