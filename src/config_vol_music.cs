/*
 * Does the same as the effect gauge for music: drag position to volume, snapping at 0.1 and 0.9,
 * clip width and knob. Crossing zero calls setSound, which also starts or stops the background
 * music. Release plays nothing.
 */
using UnityEngine;

public class config_vol_music : MonoBehaviour {

	public GameObject volController;
	public GameObject volFlag;

	private bool bDown = false;

	private float min = 300;
	private float max = 583;
	private float len;

	private float offLimit = 0.1f;
	private float onLimit = 0.9f;

	void Awake(){
		// These values replace the field initializers, so the span is 39% to 70% of the screen
		// width.
		min = Screen.width * 0.39f;
		max = Screen.width * 0.7f;
		len = max - min;
	}

	void OnMouseDown(){
		bDown = true;
		float per = Input.mousePosition.x;
		ChangeVol((per - min) / len);
	}
	
	void OnMouseOver(){
		if (bDown) {
			float per = Input.mousePosition.x;
			ChangeVol((per - min) / len);

		}
	}

	void OnMouseUp(){
		bDown = false;
	}

	public void ChangeVol(float _vol){
		if(_vol<=offLimit){
			_vol = 0;
		}
		if(_vol>=onLimit){
			_vol = 1;
		}

		if(_vol>=offLimit){
			// A previous width below 0.1 means the gauge was at 0, so only a change from off to on
			// toggles.
			if(GetComponent<tk2dClippedSprite>().ClipRect.width < offLimit){

				if(volFlag.transform.localPosition.y < 100){
					volFlag.transform.Translate(0, 1000, 0);
				}

				config_main.setSound(true);
			}
		}else if(_vol<=offLimit){
			// A previous width above 0.1 means the gauge was on, so only a change from on to off
			// toggles.
			if(GetComponent<tk2dClippedSprite>().ClipRect.width > offLimit){

				if(volFlag.transform.localPosition.y > 100){
					volFlag.transform.Translate(0, -1000, 0);
				}
				
				config_main.setSound(false);
			}
		}
		
		GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,_vol,1);
		if(volController != null){
			xMaster.setPosXw(volController.gameObject,-1.35f + (3.57f*_vol));
		}
		// The volume is applied on every call, including drags that cross no threshold.
		xMusic.setVol_music(_vol);
	}
}
