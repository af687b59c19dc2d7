/*
 * A one-shot trigger: when the player layer touches it, it spawns a bullet 9 units ahead at height
 * `create_top`, then parks itself at x = −100 so it cannot fire again. `resetData` re-arms it just
 * ahead of the camera. Once it falls 6 units behind, it sends `onInvisible` if its
 * `unlimit_object` is shown.
 */
using UnityEngine;

public class Barr_bullet_one_shot : MonoBehaviour {

	public GameObject bullet;
	
	bool bWorking = false;
	bool bOK = false;
	public float create_top = 15;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if(bWorking) {
			if(transform.position.x < Camera.main.gameObject.transform.position.x - 6) {
				bWorking = false;
				if(gameObject.GetComponent<unlimit_object>() != null && gameObject.GetComponent<unlimit_object>().bShow)
					gameObject.SendMessage("onInvisible", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void OnTriggerEnter (Collider hit) {
		if(hit.gameObject.layer == LayerMask.NameToLayer("Player"))  {
			// shot
			Instantiate(bullet, new Vector3(gameObject.transform.position.x + 9, create_top, 0), new Quaternion());
			xMaster.setPosX(gameObject, -100);
		}
	}
	
	public void resetData(float y) {
		create_top = y;
		GetComponent<unlimit_object>().bShow = true;
		
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
		// Casting through `Vector2` drops the camera's z, so the object sits at z = 0, offset
		// `NEW_POS_X_DIST` along x.
		gameObject.transform.position = (Vector3)(Vector2)Camera.main.gameObject.transform.position + new Vector3(unlimit_object.NEW_POS_X_DIST, 0);
		bWorking = true;
	}
}
