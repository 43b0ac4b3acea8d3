/*
 * Static helpers over Unity touch input: detect any, beginning or ending touches, read a tap
 * position, and measure horizontal swipe movement between calls through the shared swipeXLast.
 */
using UnityEngine;

namespace SytaVex {
	public sealed class EventsManager : MonoBehaviour {
		private static float swipeXLast = 0;

		public static bool IsTouch() {
			return Input.touchCount > 0;
		}

		public static bool IsTouchBegan() {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					return true;
				}
			}
			return false;
		}

		public static bool IsTouchEnded() {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					return true;
				}
			}
			return false;
		}

		public static Vector2 Position() {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					return Input.GetTouch(i).position;
				}
			}
			// With no touch beginning this frame, the mouse position is returned instead.
			return Input.mousePosition;
		}

		public static float GetSwipeDeltaX () {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Moved) {
					// The delta is measured from the x recorded on the previous call, and
					// non-moving touches only refresh that x. A touch that began at 200 and then
					// moved to 230 returns 30.
					float deltaSwipe = touch.position.x - swipeXLast;
					swipeXLast = touch.position.x;
					return deltaSwipe;
				} else {
					swipeXLast = touch.position.x;
				}
			}
			// With no moving touch there is no swipe.
			return 0;
		}
	}
}
