// The project's enums. Where a value is cast to an int (an array index, a step, a toggle or a shop
// index), the order here is that order.

public enum BtnNameEnum { BTN_MAINMENU, BTN_LINE_LOGIN, BTN_DOWNLOAD_DAILY_PUZZLE, BTN_TUTORIAL, BTN_KADOSAKU, BTN_KEY_SHOP }

public enum BUTTON_TUTORIAL { HINT_1, HINT_2, HINT_3, RESULT_NEXT }

/// <summary>
/// The editor form builds its category toggles from these names in this order and casts the toggle
/// index back, so reordering changes which type a saved index means.
/// </summary>
public enum CATEGORY_TYPE { MAIN, DAILY, EVENT }

// Indexes the editor's unlock toggles.
public enum CATEGORY_UNLOCK_TYPE { NONE, GAME_KEY, LIKE_FB, FOL_TW, FOL_IG, INSTALL_APPS, OPEN_LINK }

public enum FeedbackKSEnum { ON_REQUEST, SUCCESS_GIVEREWARD, SUCCESS_NOTGIVEREWARD, FAILED }

/// <summary>
/// Each name carries a 1-based number but the int values start at 0: T01_USER_IDENTIFIER is 0 and
/// T13_INITKADOSAKU is 12.
/// </summary>
public enum GAME_ANALYTIC
{
	T01_USER_IDENTIFIER,
	T02_CLICK_LOG,
	T03_START_PLAY,
	T04_END_PLAY,
	T05_HINTS,
	T06_MAIN_NEWS,
	T07_UNLOCK_CATEGORY,
	T08_TUTORIAL_STEP,
	T09_KADOSAKU,
	T10_IAP,
	T11_WATCH_VIDEO_ADS,
	T12_FORCED_INTERSITIAL_ADS,
	T13_INITKADOSAKU
}

// DAILY first: back from a daily puzzle skips level select.
public enum GAME_MODE { DAILY, MAIN, EVENT, TRAINING_MODE }

/// <summary>
/// HintOrigin and BUTTON_TUTORIAL share the names HINT_1 to HINT_3, but they are separate types
/// with no implicit conversion between them.
/// </summary>
public enum HintOrigin { HINT_1, HINT_2, HINT_3 }

public enum HintsTypeEnum { REVEAL_LETTER, REMOVE_LETTER, RANDOM_LETTER }

// key_5..key_150 are the shop's item indexes.
public enum ItemIDEnum { key_5, key_12, key_26, key_70, key_150, hint_novideo, daily_puzzle }

public enum KeyboardState { AVAILABLE, SELECTED, DELETED }

public enum LETTER_STATE { EMPTY, FILLED, CORRECT }

/// <summary>
/// These are the same three names as MainMenuState but a different type. A value moves between them
/// only by casting through int.
/// </summary>
public enum MAIN_MENU_TUTORIAL_STATE { MAIN, DAILY, EVENT }

// Indexes UI_Controller.MainViews; back goes to the value below.
public enum MAIN_SCREEN_NAMES { NONE, MAIN_MENU, LEVEL_SELECT, GAME_PLAY, RESULT_SCREEN }

public enum MainMenuState { MAIN_CATEGORY, DAILY_CATEGORY, EVENT_CATEGORY }

public enum MusicState { TTSTrivia_BGM, ResultScreen_Loop }

public enum NativeNotifID { ENERGY }

// Indexes the dialog arrays of UI_Pop_PopDialog_Controller.
public enum POP_TYPE
{
	OK_DIALOG,
	QUIT_GAME,
	DIALOG_SHOP,
	GAME_HINT_IAP,
	GAME_HINT_VIDEO,
	DAILY_UNLOCK_IAP,
	DAILY_UNLOCK_VIDEO,
	UNLOCK_CATEGORY_KEY,
	UNLOCK_EVENT_CATEGORY,
	REVIEW_ASK,
	REVIEW_GOOD,
	REVIEW_BAD
}

public enum PrevStatusEnum { COMPLETED_LEVEL, UNCOMPLETED_LEVEL }

public enum PUZZLE_EFFECT { SPARKLE, RECTANGLE }

/// <summary>
/// NONE is 0, so an unset field holds NONE. GridGenerator skips such a word; HORIZONTAL steps x and
/// VERTICAL steps y.
/// </summary>
public enum PuzzleOrientation { NONE, HORIZONTAL, VERTICAL }

public enum RESULT_MODE { PER_LEVEL, PER_CATEGORY }

/// <summary>
/// The single member's ToString gives "GameplayScene", the name under which Scenes.RegisterAll
/// registers that scene. ScreenEventManager.OnChangedScene carries values of this type.
/// </summary>
public enum SceneName { GameplayScene }

public enum SFXState
{
	button_positive,
	button_positive_over,
	button_negative,
	button_negative_over,
	gameplay_correct_answer,
	gameplay_keyboard,
	gameplay_wrong,
	hint_01_03,
	hint_02,
	sfx_purchase,
	sfx_result_fanfare,
	sfx_splash_shimmer,
	sfx_splash_tt_logo
}

public enum SourceAdsEnum { ADS_50_HINT, ADS_FREEHINT, ADS_INGAMEHINT, DAILY_PUZZLE }

public enum SourceKSEnum { FINISH_3LEVELS }

public enum SourceNewsBannerEnum { UTAMA_PAGE }

public enum StateAdsEnum { AD_REQUESTED, AD_WATCHED }

public enum StateKSEnum { KS_REQUEST, KS_SHOWBUTTON, KS_FEEDBACK }

public enum StatusENDEnum { COMPLETED, QUIT }

public enum THEME_COMPONENT
{
	MAIN_BG,
	MENU_BG,
	GAMEPLAY_BG,
	QUESTION_BG,
	GAME_LETTER_BG,
	KEYBOARD_BG,
	HINT_BG,
	STATUS_BG,
	SETTINGS_ICON,
	TEXT_COLOR,
	TEXT_QUESTION_COLOR,
	TEXT_DAY_COLOR,
	TEXT_MONTH_COLOR
}

// Steps by +1.
public enum TUTORIAL_GAMEPLAY_STATE { START, QUESTION, KEYBOARD, REVEAL_HINT, REMOVE_HINT, SPECIAL_HINT, RESULT }

public enum VoiceState { voice_idle, voice_correct, voice_wrong }

public enum WindowName { StartScreen, CategoryScreen, LevelScreen, DailyScreen, SponsorScreen, OptionScreen, Shop }

namespace TTL
{
	/// <summary>
	/// This enum is inside namespace TTL, so code outside it needs TTL.LetterState or a using
	/// directive. It is a separate type from the global LETTER_STATE.
	/// </summary>
	public enum LetterState
	{
		HIGHLIGHT_LETTER,
		RELEASE_HIGHLIGHT_LETTER,
		HIGHLIGHT_WORD,
		RELEASE_HIGHLIGHT_WORD,
		EFFECT_FILL,
		EFFECT_DELETE,
		EFFECT_CORRECT,
		EFFECT_WRONG,
		EFFECT_HINT
	}
}

namespace com.ps.timer
{
}
