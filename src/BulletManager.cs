/*
 * Waits for the first collider on the "Player" layer to enter this trigger, then spawns a bullet
 * from the bird's position, shifted createDistance along the bullet's own local x axis. It then
 * keeps spawning at random gaps between createTimeMin and createTimeMax through a coroutine that
 * restarts itself. bOK latches so later entries are ignored, and a positive time_end destroys this
 * object, which ends the loop.
 */
using UnityEngine;
using System.Collections;

public class BulletManager : MonoBehaviour {
	public float createTimeMin = 4.0f;
	public float createTimeMax = 12.0f;
	public float createDistance = 15.0f;

	public float time_end;
	public GameObject bullet;
	private GameObject bird;

	private bool bOK = false;

	void OnTriggerEnter(Collider hit){
		if(bOK) return;

		if(hit.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			bOK = true;
			// A time_end at or below 0.0001 means this manager never removes itself.
			if(time_end > 0.0001f)	Invoke("DeleteMe", time_end);

			bird = hit.gameObject;

			GameObject b = Instantiate(bullet) as GameObject;
			b.transform.position = bird.transform.position;
			b.transform.Translate(new Vector3(createDistance, 0f, 0f));
		
		
			StartCoroutine(BulletFactory());
		}
	}
	void DeleteMe(){
		Destroy(gameObject);
	}

	// Use this for initialization
	void Start () {


	}
	IEnumerator BulletFactory(){
		float time = Random.Range(createTimeMin, createTimeMax);
			
		yield return new WaitForSeconds(time);
		
		GameObject obj = Instantiate(bullet) as GameObject;
		obj.transform.position = bird.transform.position;
		obj.transform.Translate(new Vector3(createDistance, 0f, 0f));		

		StartCoroutine(BulletFactory());

	}
}
