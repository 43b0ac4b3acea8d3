/*
 * Created at a tap, it maps the tap to world space from the camera depth, damages blocks and
 * collects diamonds within half the finger-size value, then draws itself at that size for 0.2 s.
 */
using UnityEngine;

namespace SytaVex {
	public class Finger : Item {

		protected override void Start () {
			base.Start();
			float size = DataManager.iFingerSize.GetValue();
			float power = DataManager.iFingerPower.GetValue();
			float sizeCam = game.cam.cam.transform.position.z * 2;
			Vector2 pos = EventsManager.Position();
			// The tap is recentred on the screen middle and mirrored, then scaled by twice the
			// camera z over the screen width. With z at -5, the right edge maps to +5.
			pos.x = Screen.width / 2 - pos.x;
			pos.y = Screen.height / 2 - pos.y;
			pos = pos / (Screen.width / sizeCam);
			transform.position = pos;
			Collider2D[] hitColliders = Physics2D.OverlapCircleAll(pos, size / 2);
            for(int i = 0; i < hitColliders.Length; i++) {
                if(hitColliders[i].tag == "Block") {
                    Block block = hitColliders[i].GetComponent<Block>();
					block.Touch(power);
                } else if(hitColliders[i].tag == "Diamond") {
                    Diamond diamond = hitColliders[i].GetComponent<Diamond>();
					diamond.Touch();
                }
            }
			Invoke("Die", 0.2f);
			transform.localScale = new Vector3(size, size, 0);
		}

		void Die () {
			Destroy(this.gameObject);
		}
	}
}
