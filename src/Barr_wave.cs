/*
 * Keeps a top and a bottom piece apart by gap, around offsets of ±2.3, and swings the whole object
 * up and down about top_base. It reverses speed at each limit and loops a wave sound. resetData
 * applies a new gap, speed and base and places the pieces again.
 */
using UnityEngine;

public class Barr_wave : MonoBehaviour {

	public GameObject top;
	public GameObject bot;
	public float gap = 2;
	public float speed = 1;
	public float top_base;
	
	public float AutoAmount = 2.4f;

	float prev = 0;

	// Use this for initialization
	void Start () {
		xMaster.setPosY(top.gameObject,2.3f+gap/2);
		xMaster.setPosY(bot.gameObject,-2.3f-gap/2);
	}

	public void resetData(float _gap, float _speed, float _top_base){
		gap = _gap;
		speed = _speed;
		top_base = _top_base;
		xMaster.setPosY(top.gameObject,2.3f+gap/2);
		xMaster.setPosY(bot.gameObject,-2.3f-gap/2);
	}
	
	// Update is called once per frame
	void Update () {
		xMaster.Move(gameObject,0,speed*Time.smoothDeltaTime,0);

		if(speed>0){
			// For example, with top_base 0, AutoAmount 2.4 and gap 2, the object turns at y ≥ 1.4
			// going up and y ≤ -1.4 going down. A wider gap shortens the travel.
			if(transform.position.y>=top_base + (AutoAmount-gap/2)){
				speed*=-1;
			}
		}
		else if(speed<0){
			if(transform.position.y<=top_base - (AutoAmount-gap/2)){
				speed*=-1;
			}
		}

		// The sound restarts only after one full clip length.
		if(Time.realtimeSinceStartup - prev > xMusic.me.s_b_wave.length){
			xMusic.PlayEffectSensitive(this.gameObject, xMusic.me.s_b_wave);
			prev = Time.realtimeSinceStartup;
		}
	}
}
