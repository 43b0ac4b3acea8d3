/*
 * Holds four float tuning values with defaults.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

namespace SytaVex {
	public class Level {
		public float radiusStart = 3f;
		public float radiusNb = 4f;
		public float radiusStep = 1.5f;
		public float degreeStep = 1.5f;
	}
}
