/*
 * Drives a horizontally paged FAQ carousel. Start lays the pages out one screen width apart, and
 * Update reads the first touch each frame to drag the content parent. On release the content
 * either moves one page or tweens back. currentIndex picks the snap target, the highlighted
 * indicator and the info text, and OnEnable resets it to page 0.
 */
using UnityEngine;
using DG.Tweening;

public class FAQ_Scroll : MonoBehaviour
{

	public Transform ContentParent;
	/// <summary>
	/// Set in Start to the screen width from UI_Controller. Page i sits at x = i * page_size, and
	/// showing page i moves the parent to -i * page_size.
	/// </summary>
	public float page_size;

	public int currentIndex = 0;
	/// <summary>
	/// The page count comes from NavigationIndicators.Length, not Pages.Length.
	/// </summary>
	public int maxIndex = 0;

	float current_parent_post;
	float first_pointer_post;
	float current_pointer_post;

	float deltaPosition;
	float tresholdDelta;

	float swipePoint;

	bool isFindingSwipePoint = false;
	bool isCanSnap = false;

	/// <summary>
	/// Drag distance in pixels beyond which a release counts as a page change; below it the content
	/// returns to the current page.
	/// </summary>
	public float page_scroll_tolerance = 150f;
	/// <summary>
	/// Pixels the pointer must travel before the content starts following, so small taps do not
	/// move it.
	/// </summary>
	public float start_swipe_tolerance = 25f;

	string[] InfoList = new string[]{
		"Kategori yang sudah terbuka bisa dimainkan setiap saat",
		"Buka kategori dengan menggunakan kunci",
		"Pertanyaan trivia ditampilkan disini",
		"Tap kotak untuk menjawab",
		"Ketikan keyboard untuk mengisi jawaban",
		"Gunakan hint untuk membantu mu mengisi jawaban",
		"Setiap 2 menit, kamu akan mendapatkan Hint gratis",
		"Selesaikan teka teki untuk mendapatkan hint dan kunci",
		"Teka teki harian diperbarui setiap hari, main kan setiap hari dengan gratis"
	};

	public UILabel labelInfo;
	public Transform[] Pages;
	public UISprite[] NavigationIndicators;
	public Color Highlight;
	public Color Disabled;

	void Start()
	{	
		currentIndex = 0;
		maxIndex = NavigationIndicators.Length;
		page_size = UI_Controller.Instance.ScreenWidth;
		for(int i = 0;i<Pages.Length;i++)
		{
			Pages[i].localPosition = new Vector3((i * page_size),0,0);
		}
	}

	void OnEnable()
	{
		currentIndex = 0;
		// A duration of 0 moves the content instantly, so the window reopens on page 0 without an
		// animation.
		ContentParent.DOLocalMoveX(-currentIndex * page_size,0);
		UpdateNavigationBlock();
		UpdateLabelInfo();
	}

	void Update()
	{
		TouchSwipe(); 
	}
	
	void MouseSwipe()
	{
		if(Input.GetMouseButtonDown(0))
		{
			current_parent_post = ContentParent.localPosition.x;
			first_pointer_post = Input.mousePosition.x;	
			isFindingSwipePoint = true;
		}
		if(Input.GetMouseButton(0))
		{
			current_pointer_post = Input.mousePosition.x;
			tresholdDelta = current_pointer_post - first_pointer_post;
			if(Mathf.Abs(tresholdDelta)>start_swipe_tolerance )
			{
				if(isFindingSwipePoint == true )
				{
					isFindingSwipePoint = false;
					swipePoint = Input.mousePosition.x;
				}
				// The offset is measured from swipePoint, not from the touch start, so the content
				// does not jump by the dead zone when it begins to follow.
				deltaPosition = current_pointer_post-swipePoint;
				ContentParent.localPosition = new Vector3(current_parent_post+deltaPosition,0,0);
				
				if( Mathf.Abs(tresholdDelta) > page_scroll_tolerance )
				{
					isCanSnap = true;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(isCanSnap == true )
			{
				CheckSnap();
				isCanSnap = false;
			}
			else
			{
				ReturnSnap();
			}
		}
	}
	
	void TouchSwipe()
	{
		if( Input.touchCount>0)
		{
			switch(Input.GetTouch(0).phase)
			{
			case TouchPhase.Began:    	
				current_parent_post = ContentParent.localPosition.x;
				first_pointer_post = Input.GetTouch(0).position.x;	
				isFindingSwipePoint = true;
				break;
				
			case TouchPhase.Moved:
				current_pointer_post = Input.GetTouch(0).position.x;
				tresholdDelta = current_pointer_post - first_pointer_post;
				// With the default tolerances, a 100-pixel drag moves the content but snaps back
				// on release, while a 200-pixel drag sets isCanSnap.
				if(Mathf.Abs(tresholdDelta)>start_swipe_tolerance )
				{
					if(isFindingSwipePoint == true )
					{
						isFindingSwipePoint = false;
						swipePoint = Input.GetTouch(0).position.x;
					}
					deltaPosition = current_pointer_post-swipePoint;
					ContentParent.localPosition = new Vector3(current_parent_post+deltaPosition,0,0);
					
					if( Mathf.Abs(tresholdDelta) > page_scroll_tolerance )
					{
						isCanSnap = true;
					}
				}
				
				break;
				
			case TouchPhase.Ended:
				
				if(isCanSnap == true )
				{
					CheckSnap();
					isCanSnap = false;
				}
				else
				{
					ReturnSnap();
				}
				
				break;
				
			// A cancelled touch always clears any pending snap and returns to the current page.
			case TouchPhase.Canceled:
				isCanSnap = false;
				ReturnSnap();
				break;
				
			default:
				break;
			}
		}
	}
	

	void CheckSnap()
	{
		// The direction comes from the last deltaPosition: a negative (leftward) drag goes to the
		// next page and anything else to the previous one, clamped to 0..maxIndex-1.
		if(deltaPosition<0)
		{
			currentIndex +=1;
			if(currentIndex>=maxIndex-1)
			{
				currentIndex = maxIndex-1;
			}
		}
		else
		{
			currentIndex-=1;
			if(currentIndex<0)
			{
				currentIndex =0 ;
			}
		}
		ContentParent.DOLocalMoveX(-currentIndex * page_size,0.3f);
		UpdateLabelInfo();
		UpdateNavigationBlock();
	}

	void ReturnSnap()
	{
		ContentParent.DOLocalMoveX(-currentIndex * page_size,0.3f);
	}

	void UpdateNavigationBlock()
	{
		for(int i = 0;i<NavigationIndicators.Length;i++)
		{
			if(i==currentIndex)
			{
				NavigationIndicators[i].color = Highlight;
			}
			else
			{
				NavigationIndicators[i].color = Disabled;	
			}
		}
	}

	void UpdateLabelInfo()
	{
		labelInfo.text = InfoList[currentIndex];
	}
}
