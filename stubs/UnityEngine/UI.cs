// Stands in for Unity's UI: Text, Image and Button keep what the scripts set; the start reads and clicks them.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public struct ColorBlock {
		public Color normalColor;
		public Color highlightedColor;
	}

	public class Button : Component {
		public class ButtonClickedEvent {
			List<Action> _listeners = new List<Action>();

			public void AddListener(Action call) {
				_listeners.Add(call);
			}

			public void Invoke() {
				_listeners.ForEach(l => l());
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public bool interactable = true;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };

		// A clone gets its own listeners.
		internal override Component Clone(GameObject owner) {
			Button button = (Button)base.Clone(owner);
			button.onClick = new ButtonClickedEvent();
			return button;
		}
	}
}
