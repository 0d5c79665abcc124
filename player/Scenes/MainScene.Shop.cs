// The main scene's shop items and the main menu's news banner.
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	/// <summary>
	/// Hangs a shop manager beside ShopScreen, then builds the video button and one item button for
	/// each integer value from key_5 through key_150 inclusive. Each item button gets a
	/// UI_Item_Shop, which goes into manager.itemShopList in the same order the buttons are made.
	/// </summary>
	static void ShopParts(UI_Shop_Controller shop)
	{
		// Beside the screen, not under it: it hears the starter pack offer while the shop is closed.
		UI_Shop_Manager manager = Obj("ShopManager", shop.transform).AddComponent<UI_Shop_Manager>();
		Transform screen = shop.ShopScreen.transform;
		// The video button's text takes its bonus count from GameParam.SHOP_FREE_HINT_VALUE, so
		// the label follows that constant.
		manager.btnVideo = LabelButton("btnVideo", screen, "Tonton video: +" + GameParam.SHOP_FREE_HINT_VALUE + " bantuan");
		for (ItemIDEnum id = ItemIDEnum.key_5; id <= ItemIDEnum.key_150; id++)
		{
			UIButton button = LabelButton("Item_" + id, screen, GameParam.GetShopNames(id));
			// The "0" is literal text, and the number after it is the id's integer value plus one:
			// a value of 2 gives "shop_hint_03", and a value of 9 gives "shop_hint_010".
			Obj("Icon", button.transform).AddComponent<UISprite>().spriteName = "shop_hint_0" + ((int)id + 1);
			manager.itemShopList.Add(button.gameObject.AddComponent<UI_Item_Shop>());
		}
	}

	/// <summary>
	/// Builds the four-page news banner. Each page goes into manager.NewsPages and news.Childs at
	/// the same index, and gets its dot in NavigationIndicators at that index too.
	/// </summary>
	static CustomScrollView News(Transform screen)
	{
		CustomScrollView news = Obj("News", screen).AddComponent<CustomScrollView>();
		TTS_NewsManager manager = news.gameObject.AddComponent<TTS_NewsManager>();
		manager.defaultNewsManifest = Data("DefaultNewsManifest.txt");
		// A blank 720 by 300 texture, sprited across its full rect with the pivot at the
		// bottom-left corner.
		manager.sprite_daily = Sprite.Create(new Texture2D(ScreenWidth, 300), new Rect(0, 0, ScreenWidth, 300), Vector2.zero);
		// Both arrays are sized to the loop's count of 4. Changing one without the others leaves
		// slots null or overruns.
		manager.NewsPages = new TTS_NewsItem[4];
		news.NavigationIndicators = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			TTS_NewsItem page = Obj("Page" + i, news.transform).AddComponent<TTS_NewsItem>();
			page.gameObject.AddComponent<UIWidget>();
			page.gameObject.AddComponent<CustomScrollView_Item>();
			page.thisButton = page.gameObject.AddComponent<UIButton>();
			// Fill runs only after the widget, scroll item and button components are on the page.
			Fill(page);
			manager.NewsPages[i] = page;
			news.Childs.Add(page.GetComponent<CustomScrollView_Item>());
			news.NavigationIndicators[i] = Obj("Dot" + i, news.transform).AddComponent<UISprite>();
		}
		news.myCollider = news.gameObject.AddComponent<BoxCollider2D>();
		news.Highlight = Color.white;
		news.Disabled = Color.grey;
		return news;
	}
}
