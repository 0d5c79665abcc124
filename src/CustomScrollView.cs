/*
 * Drives a looping horizontal pager. Drags picked up in Update become offsets for every
 * CustomScrollView_Item, and on release each item is told to snap one page left, one page right or
 * back in place. Init runs when UI_Event raises OnScreenAnchoredE; it takes the page width from
 * UI_Controller and lays the items out, so drag and snap distances only make sense after it.
 * Optional auto-pan moves every item left every five seconds. Items report back through
 * UpdateNavigationBlock to recolor the page indicators.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CustomScrollView : MonoBehaviour {

		public float pageSize;
		public bool isDragging;
		/// <summary>
		/// Smallest drag, in the same units as dragDistance, that turns a release into a page
		/// change; Init sets it to 40% of pageSize.
		/// </summary>
		private float snapTolaranceDistance;
		/// <summary>
		/// start and end are the world X positions of the pointer's ray hits at drag start and at
		/// the latest drag frame.
		/// </summary>
		private float start;
		private float dragDistance;
		private float end;
		private bool isAutoPan;

		public Collider2D myCollider;
		public System.Collections.Generic.List<CustomScrollView_Item> Childs;
		public UISprite[] NavigationIndicators;
		public Color Highlight;
		public Color Disabled;

		void OnEnable(){
				UI_Event.OnScreenAnchoredE += Init;
		}

		void OnDisable() {
				UI_Event.OnScreenAnchoredE -= Init;
		}

		void Init() {
				pageSize = UI_Controller.Instance.ScreenWidth;
				// Example: a pageSize of 1080 gives a threshold of 432.
				snapTolaranceDistance = pageSize * 0.4f;
				for (int i = 0; i < Childs.Count; i++) {
						Childs[i].Setup (i, pageSize, Childs.Count, this);
						//needto call this for ORDER LAYER to work
						Childs[i].gameObject.SetActive (false);
						Childs[i].gameObject.SetActive (true);
				}
		}

		public void SetAutoPan(bool value) {
			if (isAutoPan != value) {
					isAutoPan = value;
					if (value) {
							// Only started on a false to true change, so repeated calls never
							// stack a second coroutine; setting false stops the running loop.
							StartCoroutine ("AutoPan");
					} else {
							StopCoroutine ("AutoPan");
					}
			}
		}

		/// <summary>
		/// The wait comes first, so the first pan happens five seconds after auto-pan is turned on.
		/// </summary>
		private IEnumerator AutoPan() {
				while (isAutoPan) {
						yield return new WaitForSeconds (5);
						PanLeft ();
				}
		}

		void Update () {
				//call the function for testing purpose
				if (Input.GetKeyDown (KeyCode.A)) {
						PanLeft ();
				}
				if (Input.GetKeyDown (KeyCode.D)) {
						PanRight ();
				}
				if (Input.GetKeyDown (KeyCode.Mouse0)) {
						OnDragStart ();
				}
				if (Input.GetKey (KeyCode.Mouse0)) {
						OnDrag ();
				}
				if (Input.GetKeyUp (KeyCode.Mouse0)) {
						OnDragEnd ();
				}
		}

		void OnDragStart() {
				// A drag starts only while UI_Controller allows presses and the ray hits this
				// view's own collider. Otherwise isDragging stays false and OnDrag and OnDragEnd
				// do nothing.
				if (!UI_Controller.Instance.isCanPressButton) {
						return;
				}

				//calculate the point with raycasting
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
				if (hit.collider != null) {
					if (hit.collider == myCollider) {
								//get the X position only from the hit point
								start = hit.point.x;
								isDragging = true;
							}
				}
		}

		void OnDrag() {
				if (isDragging) {
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
						// Any collider counts here, not just myCollider. With no hit, the items
						// stay where the last hit put them.
						if (hit.collider != null) {
								end = hit.point.x;
								// The world-X difference is scaled by pageSize: start 0.2, end 0.5
								// and pageSize 1080 give 324. It is measured from the drag start,
								// and MoveBy adds it to each item's resting X, so offsets don't
								// accumulate frame to frame.
								dragDistance = (end - start) * pageSize;
								//scroll will move the items within the range
								MoveAllChildsBy (dragDistance);
						}
				}
		}
	
		void OnDragEnd() {
				if (isDragging) {
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
						// Without a hit, the value left by the last OnDrag decides the snap.
						if (hit.collider != null) {
								end = hit.point.x;
								dragDistance = (end - start) * pageSize;
						}
						isDragging = false;
						//while dragging is off, it will snap to the nearest item to fit on the screen
						CheckSnapChild ();
				}
		}

		void MoveAllChildsBy(float deltaX) {
				for (int i = 0; i < Childs.Count; i++) {
						Childs [i].MoveBy (deltaX);
				}
		}

		void CheckSnapChild() {
			// With pageSize 1080 the threshold is 432: a drag of 324 returns to place, 500 snaps
			// right and -500 snaps left.
			if (Mathf.Abs(dragDistance) > snapTolaranceDistance)
			{
				// Positive means the pointer moved right, so every item moves one page right.
				if (dragDistance > 0)
				{
					SnapRight();
				}
				else
				{
					SnapLeft();
				}
			}
			else
			{
				ReturnSnap();
			}
		}

		void PanLeft() {
				for (int i = 0; i < Childs.Count; i++) {
						Childs [i].PanToLeft ();
				}
		}

		void PanRight() {
				for (int i = 0; i < Childs.Count; i++) {
						Childs [i].PanToRight ();
				}
		}

		void SnapLeft() {
				for (int i = 0; i < Childs.Count; i++) {
						Childs [i].SnapToLeft ();
				}
		}

		void SnapRight(Ease mEase = Ease.OutBack) {
				for (int i = 0; i < Childs.Count; i++) {
						Childs [i].SnapToRight ();
				}
		}

		void ReturnSnap(Ease mEase = Ease.OutBack) {
				for (int i = 0; i < Childs.Count; i++) {
						Childs [i].ResetPost ();
				}
		}

		/// <summary>
		/// Called by the item that comes to rest at X 0. An index outside the array leaves every
		/// indicator Disabled.
		/// </summary>
		public void UpdateNavigationBlock(int currentIndex) {
				for (int i = 0; i < NavigationIndicators.Length; i++) {
						if (i == currentIndex) {
								NavigationIndicators [i].color = Highlight;
						} else {
								NavigationIndicators [i].color = Disabled;
						}
				}
		}

}
