/*
 * One clickable news card. It shows a title and either a local sprite or one fetched by URL
 * through NGUI_SpriteLoader, and forwards clicks to the callback set with that content.
 */
using UnityEngine;
using System;

public class TTS_NewsItem : MonoBehaviour {

		public GameObject ImageLoader;
		public UI2DSprite newsImage;
		public UILabel newsTitle;
		public UIButton thisButton;

		/// <summary>
		/// Cleared in Awake, so a callback set by SetNews_Local or SetNews_URL after instantiation
		/// is kept.
		/// </summary>
		Action buttonCallback;

		void Awake () {
				buttonCallback = null;
				// Clearing first leaves OnItemCLick as the button's only handler.
				thisButton.onClick.Clear ();
				thisButton.onClick.Add (new EventDelegate (OnItemCLick));
		}
	
		void OnItemCLick() {
				// Clicks are dropped while UI_Controller blocks presses; the sound still plays
				// when no callback is set.
				if (!UI_Controller.Instance.isCanPressButton) {
						return;
				}

				UI_Event.PlaySfx (SFXState.button_positive);
				if (buttonCallback != null) {
						buttonCallback ();
				}
		}

		public void SetNews_Local(Sprite img, string title, Action callback) {
				SetLabel (title);
				SetImage (img);
				buttonCallback = callback;
		}

		public void SetNews_URL(string img, string title, Action callback) {
				SetLabel (title);
				SetImage (img);
				buttonCallback = callback;
		}

		void SetLabel(string msg) {
				newsTitle.text = msg;
		}

		void SetImage(Sprite spr) {
				newsImage.sprite2D = spr;
				newsImage.gameObject.SetActive (true);
				ImageLoader.SetActive (false);
		}

		void SetImage(string _imageURL){
				// The loader stays visible until SetImageSprite gets a non-null sprite. A null
				// result leaves it showing and the old image untouched.
				ImageLoader.SetActive (true);
				NGUI_SpriteLoader.Instance.LoadSprite (_imageURL, SetImageSprite);
		}

		void SetImageSprite(Sprite result) {
				if (result != null) {
						ImageLoader.SetActive (false);
						newsImage.gameObject.SetActive (true);
						newsImage.sprite2D = result;
				}
		}

}

public class NewsItemData {
		public string newsTitle;
		public string imageURL;
		public string redirectURL;
}
