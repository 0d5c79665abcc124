// The main scene's level list, gameplay view and result screen parts.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static partial class MainScene
{
	/// <summary>
	/// The level items that the manager fills: as many as the longest category has puzzles
	/// (MAIN_001's seven).
	/// </summary>
	const int LevelItemCount = 7;

	static void LevelItems(UI_LevelSelect_Manager manager)
	{
		manager.GridParent.cellHeight = 100;
		manager.ChildPrefab = LevelItem();
		for (int i = 0; i < LevelItemCount; i++)
		{
			GameObject item = Object.Instantiate(manager.ChildPrefab, manager.ListParent);
			item.name = "Level_" + i.ToString("D2");
			item.transform.localPosition = new Vector3(0, -100 * i, 0);
			manager.ChildList.Add(item.GetComponent<UI_Item_LevelSelector>());
		}
	}

	static GameObject LevelItem()
	{
		GameObject item = Prefab("Level");
		UI_Item_LevelSelector level = item.AddComponent<UI_Item_LevelSelector>();
		level.myButton = item.AddComponent<UIButton>();
		level.icon_locked = Icon("icon_locked", item.transform);
		level.icon_play = Icon("icon_play", item.transform);
		level.icon_Completed = Icon("icon_completed", item.transform);
		level._Tween_Enter_Level = Play("_Tween_Enter_Level", item.transform, item);
		Fill(level);
		return item;
	}

	static GameObject Icon(string sprite, Transform parent)
	{
		UISprite icon = Obj(sprite, parent).AddComponent<UISprite>();
		icon.spriteName = sprite;
		return icon.gameObject;
	}

	/// <summary>
	/// The board (puzzle generator, letter pool, checker), the keyboard, the three hint buttons with
	/// their particle pool, the letter effects and Tini.
	/// </summary>
	static void GameplayParts(UI_Gameplay_Controller view)
	{
		Transform screen = view.gamePlayScreen.transform;
		Themed(view.gamePlayScreen.AddComponent<UISprite>().gameObject, THEME_COMPONENT.GAMEPLAY_BG);
		GameplayPuzzleGenerator generator = Obj("PuzzleGenerator", screen).AddComponent<GameplayPuzzleGenerator>();
		generator.gameObject.AddComponent<TileNames>();
		generator.label_question = Label("label_question", screen);
		generator._ParentWidget = Obj("Board", screen).AddComponent<UIWidget>();
		generator._ParentWidget.width = 600;
		generator._ParentWidget.transform.localPosition = new Vector3(-300, 300, 0);
		GameplayPuzzlePool pool = generator.PuzzleItemPool = generator.gameObject.AddComponent<GameplayPuzzlePool>();
		pool.PuzzleItem = Letter();
		pool.PuzzleParent = generator._ParentWidget.transform;
		pool.InitPool = 30;
		Obj("PuzzleChecker", screen).AddComponent<GameplayPuzzleChecker>();

		GameplayKeyboardGenerator keyboard = Obj("Keyboard", screen).AddComponent<GameplayKeyboardGenerator>();
		keyboard.transform.localPosition = new Vector3(-300, -300, 0);
		keyboard.KeyboardGrid = Obj("Keys", keyboard.transform).AddComponent<UIGrid>();
		keyboard.KeyboardGrid.cellWidth = keyboard.KeyboardGrid.cellHeight = 80;
		keyboard.KeyboardItem = Key();
		keyboard.InitPool = 10;

		GameplayPuzzleHintManager hints = Obj("Hints", screen).AddComponent<GameplayPuzzleHintManager>();
		hints.btn_hint_1 = HintButton("btn_hint_1", hints.transform, "Buka Huruf", -200);
		hints.btn_hint_2 = HintButton("btn_hint_2", hints.transform, "Hapus Huruf", 0);
		hints.btn_hint_3 = HintButton("btn_hint_3", hints.transform, "Bantuan Spesial", 200);
		hints.Hint3CooldownLabel = Label("Hint3CooldownLabel", hints.btn_hint_3.transform);
		GameObject particle = Prefab("HintParticle");
		particle.AddComponent<TrailRenderer>();
		particle.AddComponent<TrailLayer>();
		particle.AddComponent<HintTrailMover>();
		hints.HintParticlePool = Pool("HintParticlePool", hints.transform, particle);
		hints.particleAnimTime = 0.5f;
		Fill(hints);
		TweenScale kedut = hints.btn_hint_1.gameObject.AddComponent<TweenScale>();
		kedut.to = new Vector3(1.2f, 1.2f, 1);
		kedut.style = UITweener.Style.PingPong;
		kedut.enabled = false;
		hints.btn_hint_1.gameObject.AddComponent<AutoKedut>()._tweenScale = kedut;

		GameplayPuzzleEffectManager effects = Obj("Effects", screen).AddComponent<GameplayPuzzleEffectManager>();
		effects.PoolSparkle = Pool("PoolSparkle", effects.transform, Effect("Sparkle"));
		effects.PoolRect = Pool("PoolRect", effects.transform, Effect("Rect"));

		TiniGameplayController tini = Obj("Tini", screen).AddComponent<TiniGameplayController>();
		tini.tiniPrefab = Obj("TiniCharacter", tini.transform);
		tini.tiniPrefab.AddComponent<TiniSpineAnimator>()._TiniAnimator = tini.tiniPrefab.AddComponent<Animator>();
	}

	/// <summary>
	/// A letter tile: the button and the label on the tile itself, and markers for the focused word
	/// (Focus), the letter that the next key fills (Cursor) and a wrong answer (Wrong, a short flash).
	/// </summary>
	static GameObject Letter()
	{
		GameObject tile = Prefab("Letter");
		GameplayPuzzleLetter letter = tile.AddComponent<GameplayPuzzleLetter>();
		letter._button = tile.AddComponent<UIButton>();
		letter._labelContent = tile.AddComponent<UILabel>();
		letter._mainSprite = tile.AddComponent<UISprite>();
		GameplayPuzzleLetterAnimator animator = letter.mAnimator = tile.AddComponent<GameplayPuzzleLetterAnimator>();
		animator.HIGHLIGHT_WORD = Marker("Focus", tile.transform, 0, 1, 0);
		animator.HIGHLIGHT_LETTER = Marker("Cursor", tile.transform, 0, 1, 0);
		animator.EFFECT_WRONG = Marker("Wrong", tile.transform, 1, 0, 1.5f);
		animator.EFFECT_WRONG.resetOnPlay = true;
		animator.RESET_HIGHLIGHT_WORD = Obj("RESET_HIGHLIGHT_WORD", tile.transform).AddComponent<UIPlayTween>();
		animator.RESET_HIGHLIGHT_WORD.tweenTarget = tile;
		animator.RESET_HIGHLIGHT_WORD.includeChildren = true;
		animator.RESET_HIGHLIGHT_WORD.tweenGroup = 1;
		Fill(animator);
		Fill(letter);
		return tile;
	}

	/// <summary>
	/// A key: the button on the key, its letter on _KeyItem (shrunk to nothing once deleted) and a
	/// marker while it is selected.
	/// </summary>
	static GameObject Key()
	{
		GameObject go = Prefab("Key");
		GameplayKeyboardItem key = go.AddComponent<GameplayKeyboardItem>();
		key._button = go.AddComponent<UIButton>();
		key._KeyItem = Obj("_KeyItem", go.transform).transform;
		key._labelContent = key._KeyItem.gameObject.AddComponent<UILabel>();
		key.HighlightTween = Marker("Selected", key._KeyItem, 0, 1, 0);
		Fill(key);
		return go;
	}

	/// <summary>
	/// A sprite named after its object, at alpha 0, and a UIPlayTween that fades it from one alpha to
	/// the other (played back, it fades it out again); a group 1 tween hides it for the tile's reset.
	/// </summary>
	static UIPlayTween Marker(string name, Transform parent, float from, float to, float duration)
	{
		UISprite marker = Obj(name, parent).AddComponent<UISprite>();
		marker.spriteName = name.ToLowerInvariant();
		marker.alpha = 0;
		Alpha(marker.gameObject, from, to, 0, duration);
		Alpha(marker.gameObject, 0, 0, 1, 0);
		UIPlayTween play = Obj(name + "Tween", parent).AddComponent<UIPlayTween>();
		play.tweenTarget = marker.gameObject;
		return play;
	}

	static void Alpha(GameObject go, float from, float to, int group, float duration)
	{
		TweenAlpha tween = go.AddComponent<TweenAlpha>();
		tween.from = from;
		tween.to = to;
		tween.tweenGroup = group;
		tween.duration = duration;
		tween.enabled = false;
	}

	static HintButtonAnimation HintButton(string name, Transform parent, string text, int x)
	{
		UIButton button = LabelButton(name, parent, text);
		button.transform.localPosition = new Vector3(x, -500, 0);
		return button.gameObject.AddComponent<HintButtonAnimation>();
	}

	static GameObjectPool Pool(string name, Transform parent, GameObject prefab)
	{
		GameObjectPool pool = Obj(name, parent).AddComponent<GameObjectPool>();
		pool.PoolPrefab = prefab;
		pool.PoolParent = pool.transform;
		pool.InitPool = 3;
		return pool;
	}

	/// <summary>
	/// A letter effect that plays a short scale tween when enabled and then turns itself off, back
	/// to its pool.
	/// </summary>
	static GameObject Effect(string name)
	{
		GameObject go = Prefab(name);
		UIPlayTween play = go.AddComponent<UIPlayTween>();
		play.resetOnPlay = true;
		play.disableWhenFinished = UIPlayTween.DisableCondition.DisableAfterForward;
		TweenScale scale = go.AddComponent<TweenScale>();
		scale.from = Vector3.zero;
		scale.duration = 0.5f;
		scale.enabled = false;
		go.AddComponent<AutoPlayAnimation>();
		return go;
	}

	/// <summary>
	/// The level and category banners (Tini's result animation on the level one) and the Next,
	/// bonus video and KadoSaku buttons, each shown by its tween.
	/// </summary>
	static void ResultParts(UI_ResultScreen_Controller view)
	{
		Transform t = view.transform;
		GameObject category = Obj("CategoryCompleted", t);
		Label("Title", category.transform, "Kategori Selesai!");
		view.categoryName = Label("categoryName", category.transform);
		view._CategoryCompleted = Play("_CategoryCompleted", t, category);
		GameObject level = Obj("LevelCompleted", t);
		Label("Title", level.transform, "Teka-teki Selesai!");
		GameObject tini = Obj("Tini", level.transform);
		tini.AddComponent<Tini_Result_Animator>().skeletonAnimation = tini.AddComponent<Spine.Unity.SkeletonAnimation>();
		view._LevelCompleted = Play("_LevelCompleted", t, level);
		GameObject buttons = Obj("Buttons", t);
		view.btnNext = LabelButton("btnNext", buttons.transform, "Lanjut");
		view.btnVideo = LabelButton("btnVideo", buttons.transform, "+" + GameParam.SHOP_FREE_HINT_VALUE + " Bantuan (Video)");
		view.btnKadosaku = LabelButton("btnKadosaku", buttons.transform, "Hadiah KadoSaku");
		view._ButtonTweens = Play("_ButtonTweens", t, buttons);
		category.SetActive(false);
		level.SetActive(false);
		buttons.SetActive(false);
	}

	/// <summary>
	/// Names each tile of a new grid after its cell (Tile_x_y) and orders them row by row, so that
	/// `screen` reads like the grid and `click` can tap a cell.
	/// </summary>
	class TileNames : MonoBehaviour
	{
		void OnEnable()
		{
			GameplayEvents.onGameplayPuzzleGeneratedE += Name;
		}

		void OnDisable()
		{
			GameplayEvents.onGameplayPuzzleGeneratedE -= Name;
		}

		void Name(List<GameplayPuzzleWord> words)
		{
			List<GameplayPuzzleLetter> tiles = new List<GameplayPuzzleLetter>(GetComponent<GameplayPuzzleGenerator>().PlacedPuzzleLetter);
			tiles.Sort((a, b) => (a.GridPost.y * 100 + a.GridPost.x).CompareTo(b.GridPost.y * 100 + b.GridPost.x));
			foreach (GameplayPuzzleLetter tile in tiles)
			{
				tile.name = "Tile_" + tile.GridPost.x + "_" + tile.GridPost.y;
				tile.transform.SetAsLastSibling();
			}
		}
	}
}
