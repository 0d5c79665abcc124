/*
 * One page of the looping pager. Each item keeps a resting X (CurrentPost) in whole pages, is
 * offset from it while dragging, and tweens by one page on a pan or snap. After each tween it
 * wraps around the ring and, if it landed at X 0, tells its parent to highlight its index.
 */
using UnityEngine;
using DG.Tweening;

public enum CUSTOM_SCROLL_DIRECTION { LEFT, RIGHT }

public class CustomScrollView_Item : MonoBehaviour {

		float animTime = 0.2f;
		Ease animEase = Ease.InOutCirc;

		int newsIndex;
		bool isMoving;
		float CurrentPost;
		float PageSize;
		float ListSize;
		CUSTOM_SCROLL_DIRECTION scrollDir;
		Vector3 currentTargetDeltaPost;
		CustomScrollView _parent;

		public void Setup(int index, float page, int listCount, CustomScrollView parent) {
				// Item i rests at (i-1) pages, so item 1 starts centred and item 0 sits one page
				// to the left. With 4 items and page 1080 the positions are -1080, 0, 1080 and
				// 2160.
				CurrentPost = (index - 1) * page;
				newsIndex = index;
				currentTargetDeltaPost.x = CurrentPost;
				transform.localPosition = currentTargetDeltaPost;
				PageSize = page;
				ListSize = listCount;
				_parent = parent;

				GetComponent<UIWidget> ().width = (int)page;
		}

		public void MoveBy(float deltaPageSize) {
				currentTargetDeltaPost.x = CurrentPost + deltaPageSize;
				transform.localPosition = currentTargetDeltaPost;
		}

		public void PanToLeft() {
				// A pan or snap requested while this item's tween is still running is dropped;
				// isMoving is cleared only in CheckLastPost.
				if (isMoving) {
						return;
				}
				isMoving = true;
				scrollDir = CUSTOM_SCROLL_DIRECTION.LEFT;
				CurrentPost -= PageSize;
				transform.DOLocalMoveX (CurrentPost, animTime).SetEase (animEase).OnComplete (CheckLastPost);
		}

		public void PanToRight() {
				if (isMoving) {
						return;
				}
				isMoving = true;
				scrollDir = CUSTOM_SCROLL_DIRECTION.RIGHT;
				CurrentPost += PageSize;
				transform.DOLocalMoveX (CurrentPost, animTime).SetEase (animEase).OnComplete (CheckLastPost);
		}

		public void SnapToLeft() {
			if (isMoving)
			{
				return;
			}
			scrollDir = CUSTOM_SCROLL_DIRECTION.LEFT;
			isMoving = true;
			CurrentPost -= PageSize;
			transform.DOLocalMoveX(CurrentPost, animTime).SetEase(animEase).OnComplete(CheckLastPost);
		}

		public void SnapToRight() {
		  if (isMoving)
			{
				return;
			}
			isMoving = true;
			scrollDir = CUSTOM_SCROLL_DIRECTION.RIGHT;
			CurrentPost += PageSize;
			transform.DOLocalMoveX(CurrentPost, animTime).SetEase(animEase).OnComplete(CheckLastPost);
		}

		/// <summary>
		/// Tweens back to the unchanged resting X without setting isMoving or running
		/// CheckLastPost.
		/// </summary>
		public void ResetPost() {
		  transform.DOLocalMoveX(CurrentPost, animTime).SetEase(animEase);
		}

		void CheckLastPost() {
				isMoving = false;
				switch (scrollDir) {
						case CUSTOM_SCROLL_DIRECTION.LEFT :
				// The valid range is -PageSize to PageSize*(ListSize-2), and leaving it on one
				// side re-enters on the other. With 4 items and page 1080, moving left from -1080
				// to -2160 wraps to 2160, and moving right from 2160 to 3240 wraps to -1080.
				if (CurrentPost < -PageSize)
				{
					CurrentPost = PageSize * (ListSize - 2);
				}
				break;
			case CUSTOM_SCROLL_DIRECTION.RIGHT:
				if (CurrentPost > PageSize * (ListSize - 2))
				{
					CurrentPost = PageSize * -1;
				}
				break;
			default:
				break;
			}
			// Setting the position directly moves a wrapped item to its new spot without animating
			// it across the screen.
			currentTargetDeltaPost.x = CurrentPost;
			transform.localPosition = currentTargetDeltaPost;

			// Only the item now resting at the centre reports its index.
			if (CurrentPost == 0)
			{
				_parent.UpdateNavigationBlock(newsIndex);
			}

		}
}
