/*
 * Recycles a scrolling object. setNewPosition moves it ten units ahead of the camera and
 * reactivates it, and on every third placement of a coin-bearing object it restores the coin. When
 * the renderer leaves view while the object is behind the camera, setHide hides it. bShow tracks
 * visibility, and activation follows it except for the object named spr_barr_obj_rounder, which
 * stays active.
 */
using UnityEngine;

public class unlimit_object : MonoBehaviour {

	public bool bShow = false;
	public const float NEW_POS_X_DIST = 10.0f;

	private float ry;
    private Vector3 base_pos = Vector3.zero;
    private Vector3 base_angle = Vector3.zero;
    private Vector3 base_size = Vector3.zero;
    public static int item_counter = 0;

	void Start () {
        base_pos = transform.position;
        base_angle = transform.localEulerAngles;
	}
	
	public bool isShow() {
		return bShow;
	}


	public void setNewPosition() {
		setNewPosition(true);
	}
	
	public void setNewPosition(bool bResetAngle) {		

		xMaster.setPosXw(this.gameObject, 0.0f);
		if(bResetAngle) {
			xMaster.SetAngle(this.gameObject, 0.0f, 0.0f, base_angle.z);
		}
		
		bShow = true;
		
		if(!this.gameObject.activeSelf) {
			this.gameObject.SetActive(true);
		}
		
		// X was zeroed above, so the result is camera x + 10: a camera at x = 25 puts the object
		// at x = 35. The Vector2 cast drops the camera's z.
		this.gameObject.transform.position += (Vector3)(Vector2)Camera.main.gameObject.transform.position + new Vector3(NEW_POS_X_DIST, Random.Range(-ry, ry), 0);

		// For coin
		if(GetComponentInChildren<item_1>() != null) {
            // item_counter is static, so the coin returns on the 3rd, 6th, 9th placement counted
            // across all instances, not per object.
            item_counter++;
            if (item_counter % 3 == 0)
            {
                GetComponentInChildren<item_1>().isEated = false;
                GetComponentInChildren<item_1>().transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            }
		}
	}
	
	public void setShow() {

		if(!bShow) {
			if(!this.gameObject.activeSelf && this.gameObject.name.CompareTo("spr_barr_obj_rounder") != 0) {
				this.gameObject.SetActive(true);
			}

			bShow = true;
		}
	}
	
	public void setHide() {
		if(bShow) {
			bShow = false;

			if(this.gameObject.activeSelf && this.gameObject.name.CompareTo("spr_barr_obj_rounder") != 0) {
				this.gameObject.SetActive(false);
			}
		}
	}

	void onInvisible() {
		setHide();
	}

	void OnBecameInvisible() {
        if (Camera.main != null)
        {
            // Objects still to the right of the camera are kept; without a main camera the check
            // is skipped and the object is hidden.
            if (Camera.main.transform.position.x < this.transform.position.x)
                return;
        }

        if (bShow)
        {
            onInvisible();
        }
	}
}
