/*
 * Static toggle for a blocking view: Open and Close set isActive and the view's active state on a
 * scene instance found lazily.
 */
using UnityEngine;

public class InvisibleBlocker : MonoBehaviour {

	private static InvisibleBlocker _instance;
	public static InvisibleBlocker Instance
	{
		get
		{
			// The scene is searched again whenever the cached instance is missing or destroyed.
			if(!_instance)
			{
				_instance = GameObject.FindObjectOfType<InvisibleBlocker>();
			} 
			return _instance;
		}
	}
	
	public GameObject view;

	public static bool isActive = false;
	
	public static void Open()
	{
		isActive = true;
		Instance.view.SetActive(true);
	}
	
	public static void Close()
	{
		isActive = false;
		Instance.view.SetActive(false);
	}
	
	 
}
