// Stands in for Unity's rendering: nothing is drawn, the components only keep what the scripts set.
using System;

namespace UnityEngine {
	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Component {
		public Color startColor;
		public Color endColor;
		Vector3[] _positions = new Vector3[0];

		public int positionCount {
			get { return _positions.Length; }
			set { Array.Resize(ref _positions, value); }
		}

		public void SetPosition(int index, Vector3 position) {
			_positions[index] = position;
		}
	}

	public class Camera : Component {
	}
}

// The scripts have the using and call nothing in it.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
	}
}
