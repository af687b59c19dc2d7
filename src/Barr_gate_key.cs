/*
 * Handles a collectible key. The first trigger contact sets isGet, plays the item sound and starts
 * Collision. Collision lifts the key over about half a second while fading its direct child
 * sprites, then moves it 10 units up and restores their alpha.
 */
using UnityEngine;
using System.Collections;

public class Barr_gate_key : MonoBehaviour {
	public float counter = 0;
	
	public bool isGet = false;
	
	float pos_base;
	
	void Start () {
		pos_base = gameObject.transform.position.y;
	}
	
	void OnTriggerEnter (Collider hit) {
		if (!isGet) {
			isGet = true;
			
			xMusic.me.PlaySound(xStage.me.s_item);
			
			StartCoroutine(Collision());
		}
	}
	
	IEnumerator Collision() {
		counter = 0;
		
		for (;;) {
			yield return null;
			
			// counter rises by 2 per second, so the lift phase ends after about 0.5 s.
			counter += Time.smoothDeltaTime * 2;
			
			if (counter <= 1) {
				xMaster.setPosYw(gameObject, pos_base + xMath.RangePerDef(1, counter * 1.7f));
				
				foreach (SpriteRenderer renderer in gameObject.GetComponentsInChildren<SpriteRenderer>()) {
					// Only direct children fade, and only in the second half: counter 0.5→1 maps
					// alpha 1→0, and 0.75 gives 0.5.
					if (renderer.gameObject.transform.parent.gameObject == gameObject && counter > 0.5f) {
						renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, 1 - (counter - 0.5f) * 2);
					}
				}
			} else {
				transform.Translate(new Vector3(0, 10, 0));
				
				foreach (SpriteRenderer renderer in gameObject.GetComponentsInChildren<SpriteRenderer>()) {
					if (renderer.gameObject.transform.parent.gameObject == gameObject) {
						renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, 1);
					}
				}
				
				break;
			}
		}
	}
}
