/*
 * Draws a yellow circle of a given radius around the object's origin and gives an edge collider
 * the same outline, so the visible boundary and the physical wall match.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SytaVex {
	public class AreaLimit : MonoBehaviour {
		public Game		 game;
		public LineRenderer   lineRenderer;
		public EdgeCollider2D edgeCollider;

		static int NB_SEGEMENTS = 100;

		public AreaLimit() {
		}

		void Start() {
			lineRenderer.startColor = Color.yellow;
			lineRenderer.endColor = Color.yellow;
		}

		public void RenderCircle(float radius) {
			lineRenderer.positionCount = NB_SEGEMENTS + 1;
			List<Vector2> points = new List<Vector2>();

			float angle = 0f;
			// The loop runs NB_SEGEMENTS + 1 times, so with 100 segments the last point at 360
			// degrees repeats the first and closes the ring.
			for (int i = 0; i <= NB_SEGEMENTS; i++) {
				float x = (Mathf.Sin(Mathf.Deg2Rad * angle) * radius);
				float y = (Mathf.Cos(Mathf.Deg2Rad * angle) * radius);

				lineRenderer.SetPosition(i, new Vector3(x, y, 0));
				points.Add(new Vector2(x, y));

				angle += (360f / NB_SEGEMENTS);
			}

			edgeCollider.points = points.ToArray();
		}
	}
}
