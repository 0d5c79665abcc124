// The main menu's daily calendar and event categories.
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	static UI_Category_Daily DailyCategories(Transform screen)
	{
		UI_Category_Daily daily = Add<UI_Category_Daily>("DailyCategories", screen);
		UI_Category_Daily_Manager calendar = Obj("Calendar", daily.transform).AddComponent<UI_Category_Daily_Manager>();
		calendar.dateParent = Obj("Dates", calendar.transform).transform;
		UIGrid grid = calendar.dateParent.gameObject.AddComponent<UIGrid>();
		grid.maxPerLine = 7;
		grid.cellWidth = grid.cellHeight = 50;
		calendar.Button_Next = LabelButton("Button_Next", calendar.transform, ">");
		calendar.Button_Prev = LabelButton("Button_Prev", calendar.transform, "<");
		calendar.Button_Action = Button("Button_Action", calendar.transform, null);
		calendar.State_Play = Obj("State_Play", calendar.Button_Action.transform);
		Label("Label", calendar.State_Play.transform, "Main");
		calendar.State_Download = Obj("State_Download", calendar.Button_Action.transform);
		Label("Label", calendar.State_Download.transform, "Unduh");

		GameObject date = Prefab("Date");
		UI_Item_Date item = date.AddComponent<UI_Item_Date>();
		item.dateButton = date.AddComponent<UIButton>();
		item.labelDate = Label("labelDate", date.transform);
		item._available = Color.white;
		item._unavailable = Color.grey;
		item.color_sunday = Color.red;
		item.color_daily_dark = Color.white;
		item.color_daily_light = Color.black;
		Fill(item);
		calendar.DatePrefab = date;
		Fill(calendar);
		return daily;
	}

	static UI_Category_Event EventCategories(Transform screen)
	{
		UI_Category_Event events = Obj("EventCategories", screen).AddComponent<UI_Category_Event>();
		events.NoInternetInfo = Obj("NoInternetInfo", events.transform);
		Label("Text", events.NoInternetInfo.transform, "Tidak ada koneksi internet");
		events.btnFetch = LabelButton("btnFetch", events.transform, "Muat Ulang");
		events.gridParent = Obj("Grid", events.transform).AddComponent<UIGrid>();
		events.gridParent.arrangement = UIGrid.Arrangement.Vertical;
		events.parent = events.gridParent.transform;
		events.eventCategoryPrefab = Prefab("EventCategory");
		Fill(events.eventCategoryPrefab.AddComponent<UI_Item_EventCategory>());
		return Fill(events);
	}
}
