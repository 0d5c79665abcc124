// The main menu's daily calendar (42 date cells, month and year, Prev/Next, the action button's
// play and download states) and event categories (an item per event, the fetch button, the
// no-internet notice).
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	/// <summary>
	/// Builds the daily calendar under screen and returns the daily category component, whose own
	/// leaf fields Add has filled.
	/// </summary>
	static UI_Category_Daily DailyCategories(Transform screen)
	{
		UI_Category_Daily daily = Add<UI_Category_Daily>("DailyCategories", screen);
		UI_Category_Daily_Manager calendar = Obj("Calendar", daily.transform).AddComponent<UI_Category_Daily_Manager>();
		calendar.dateParent = Obj("Dates", calendar.transform).transform;
		// The grid lays cells out from this origin. With 7 columns of width 90, the column centres
		// run from -270 to -270 + 6 × 90 = 270, centred on the screen.
		calendar.dateParent.localPosition = new Vector3(-270, 0, 0);
		UIGrid grid = calendar.dateParent.gameObject.AddComponent<UIGrid>();
		// Seven per line gives one row per week. With hideInactive off, inactive date cells keep
		// their slots, so later dates stay in their weekday columns.
		grid.maxPerLine = 7;
		grid.cellWidth = 90;
		grid.cellHeight = 70;
		grid.hideInactive = false;
		calendar.Button_Next = LabelButton("Button_Next", calendar.transform, ">");
		calendar.Button_Prev = LabelButton("Button_Prev", calendar.transform, "<");
		calendar.Button_Action = Button("Button_Action", calendar.transform, null);
		// The play and download states are separate children of the one action button, each with
		// its own label.
		calendar.State_Play = Obj("State_Play", calendar.Button_Action.transform);
		Label("Label", calendar.State_Play.transform, "Main");
		calendar.State_Download = Obj("State_Download", calendar.Button_Action.transform);
		Label("Label", calendar.State_Download.transform, "Unduh");
		calendar._SelectedDateIndicator = Obj("_SelectedDateIndicator", calendar.transform);
		calendar._SelectedDateIndicator.AddComponent<UISprite>().spriteName = "date_selected";
		calendar.Label_DailyChapter_Name = Label("Label_DailyChapter_Name", calendar.transform, "Puzzle Harian");

		GameObject date = Prefab("Date");
		UI_Item_Date item = date.AddComponent<UI_Item_Date>();
		item.dateButton = date.AddComponent<UIButton>();
		item.labelDate = Label("labelDate", date.transform);
		item._available = Color.white;
		item._unavailable = Color.grey;
		item.color_sunday = Color.red;
		item.color_daily_dark = Color.white;
		item.color_daily_light = Color.black;
		// dateBackground was left null above, so Fill creates it as a child. Fill returns the
		// item, so its sprite name can be set at once.
		Fill(item).dateBackground.spriteName = "date_bg";
		// Clones of this prefab are renamed each frame to "Day" plus their label text, so a cell
		// labelled "14" becomes Day14.
		ItemName.Add(date, "Day", item.labelDate);
		calendar.DatePrefab = date;
		// The calendar is filled last, so the prefab, buttons and states set by hand are kept.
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
		// A vertical grid with 260-unit rows. Its transform is also the parent that event items
		// are placed under, so they get stacked.
		events.gridParent.arrangement = UIGrid.Arrangement.Vertical;
		events.gridParent.cellHeight = 260;
		events.parent = events.gridParent.transform;

		GameObject prefab = events.eventCategoryPrefab = Prefab("EventCategory");
		UI_Item_EventCategory item = prefab.AddComponent<UI_Item_EventCategory>();
		item.thisButton = prefab.AddComponent<UIButton>();
		item.iconLock = Obj("iconLock", prefab.transform);
		item.iconLock.AddComponent<UISprite>().spriteName = "icon_lock";
		item.ImageLoader = Obj("ImageLoader", prefab.transform);
		Label("Text", item.ImageLoader.transform, "Memuat gambar...");
		item.color_disabled = Color.grey;
		item.tweenEnterEventCategory = Play("tweenEnterEventCategory", prefab.transform, prefab);
		Fill(item);
		// eventName is only created by the Fill above, so ItemName has to be added after that
		// Fill.
		ItemName.Add(prefab, "Event_", item.eventName);
		return Fill(events);
	}
}

/// <summary>
/// The player's handle on a cloned list item: every clone is "(Clone)", so this names the item
/// after its label each frame (Day14, Event_LiburanSekolah) for `click` to address it.
/// </summary>
public class ItemName : MonoBehaviour
{
	public string prefix;
	/// <summary>
	/// The label whose text supplies the rest of the name.
	/// </summary>
	public UILabel label;

	public static void Add(GameObject go, string prefix, UILabel label)
	{
		ItemName n = go.AddComponent<ItemName>();
		n.prefix = prefix;
		n.label = label;
	}

	/// <summary>
	/// LateUpdate runs after every Update, so the name follows label changes made in the same
	/// frame. Removing spaces turns a label such as "Liburan Sekolah" into Event_LiburanSekolah.
	/// </summary>
	void LateUpdate()
	{
		name = prefix + label.text.Replace(" ", "");
	}
}
