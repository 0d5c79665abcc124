/*
 * Recolours the UILabel and/or UISprite on its GameObject from the current theme. It applies the
 * colour on enable and again whenever UI_Event.OnChangeColorThemeE fires, and unsubscribes on
 * disable. TTSColorThemes maps each THEME_COMPONENT value to one of its colour fields.
 */
using UnityEngine;
using System;

public class TTSColorComponent : MonoBehaviour {

	public THEME_COMPONENT _themeComponent;

	private UISprite mySprite;
	private UILabel myLabel;

	void OnEnable () {
		// The colour is applied before subscribing, so an object enabled after a theme change
		// still shows the current colours.
		UI_Event_OnChangeColorThemeE();
		UI_Event.OnChangeColorThemeE += UI_Event_OnChangeColorThemeE;
	}
	
	void OnDisable () {
		UI_Event.OnChangeColorThemeE -= UI_Event_OnChangeColorThemeE;
	}

	void UI_Event_OnChangeColorThemeE()
	{
		// Without a theme the component keeps its existing colours until the next event.
		if(GameParam.CurrentTheme == null)
		{
			Debug.Log("CurrentTheme ");
			return;
		}
		
		try{
			// Components are looked up once and cached; the null checks mean a missing one is
			// looked up again on each event.
			if(mySprite == null)
			{
				mySprite = GetComponent<UISprite>();
			}
		}catch(Exception e)
		{
			Debug.Log("Get Sprite Ex "+e);
		} 
		
		try{ 
			if(myLabel == null){
				myLabel = GetComponent<UILabel>();
			}
		}catch(Exception e)
		{
			Debug.Log("Get Label Ex "+e);
		} 

		// A label and a sprite are both coloured if present, from the same theme slot.
		if(myLabel){
			myLabel.color = GameParam.CurrentTheme.GetColor(_themeComponent);
		}
		if(mySprite){
			mySprite.color = GameParam.CurrentTheme.GetColor(_themeComponent);
		}
	}
	
}

[Serializable]
public class TTSColorThemes {

	public Color STATUS_BG;	
	public Color MAIN_BG;
	public Color SETTINGS_ICON;
	public Color TEXT_COLOR;
	public Color QUESTION_BG;
	public Color GAMEPLAY_BG;
	public Color HINT_BG;
	public Color KEYBOARD_BG;
	public Color GAME_LETTER_BG;
	public Color MENU_BG;
	public Color TEXT_DAY_COLOR;
	public Color TEXT_MONTH_COLOR;
	public Color TEXT_QUESTION_COLOR;
	
	public Color GetColor(THEME_COMPONENT component )
	{
		Color t_Color = Color.white;
		switch(component)
		{
			case THEME_COMPONENT.STATUS_BG:	t_Color = STATUS_BG;	break;
			case THEME_COMPONENT.MAIN_BG:	t_Color = MAIN_BG;	break;
			case THEME_COMPONENT.SETTINGS_ICON:	t_Color = SETTINGS_ICON;	break;
			case THEME_COMPONENT.TEXT_COLOR:	t_Color = TEXT_COLOR;	break;
			case THEME_COMPONENT.QUESTION_BG:	t_Color = QUESTION_BG;	break;
			case THEME_COMPONENT.GAMEPLAY_BG:	t_Color = GAMEPLAY_BG;	break;
			case THEME_COMPONENT.HINT_BG:	t_Color = HINT_BG;	break;
			case THEME_COMPONENT.KEYBOARD_BG:	t_Color = KEYBOARD_BG;	break;
			case THEME_COMPONENT.GAME_LETTER_BG:	t_Color = GAME_LETTER_BG;	break;
			case THEME_COMPONENT.MENU_BG:	t_Color = MENU_BG;	break;
			case THEME_COMPONENT.TEXT_DAY_COLOR:	t_Color = TEXT_DAY_COLOR;	break;
			case THEME_COMPONENT.TEXT_MONTH_COLOR:	t_Color = TEXT_MONTH_COLOR;	break;
			case THEME_COMPONENT.TEXT_QUESTION_COLOR:	t_Color = TEXT_QUESTION_COLOR;	break;
			// Unlisted values fall back to white.
			default: t_Color = Color.white;
				break;
		}
		return t_Color;
	}
}
