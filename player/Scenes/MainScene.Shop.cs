// The main scene's shop items and the main menu's news banner.
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	static void ShopParts(UI_Shop_Controller shop)
	{
		Add<UI_Shop_Manager>("ShopManager", shop.ShopScreen.transform);
	}

	static CustomScrollView News(Transform screen)
	{
		CustomScrollView news = Obj("News", screen).AddComponent<CustomScrollView>();
		TTS_NewsManager manager = news.gameObject.AddComponent<TTS_NewsManager>();
		manager.defaultNewsManifest = Data("DefaultNewsManifest.txt");
		manager.NewsPages = new TTS_NewsItem[4];
		news.NavigationIndicators = new UISprite[4];
		for (int i = 0; i < 4; i++)
		{
			TTS_NewsItem page = Obj("Page" + i, news.transform).AddComponent<TTS_NewsItem>();
			page.gameObject.AddComponent<UIWidget>();
			page.gameObject.AddComponent<CustomScrollView_Item>();
			page.thisButton = page.gameObject.AddComponent<UIButton>();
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
