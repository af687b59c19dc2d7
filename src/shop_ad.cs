/*
 * Pops the ad offer panel in and out by scale, driven by a static state and counter that
 * setShowFlip sets. It also pulses the alpha of the free label and attaches a twinkle star, which
 * it destroys on disable. Opening the panel makes the ad button usable.
 */
using UnityEngine;

public class shop_ad : MonoBehaviour {

	public GameObject free;
	public GameObject TypeTwinkle; // 반짝이는 것에 대한 프리팹을 넣는다.

	/// <summary>
	/// These are static so shop_btn_ad can flip the panel without a reference.
	/// </summary>
	public static shop_ad_State state;
	public static bool bShow;

	public static bool bEff = false;


	public static float counter;

	public static void setShowFlip() {
		if(bShow){
			state = shop_ad_State._out;
		}else{
			state = shop_ad_State._in;
			// Only opening the panel sets bAvailable, and shop_btn_ad reads it before showing
			// offers.
			shop_btn_ad.bAvailable = true;
		}
	}

	GameObject eff_twinkle_star;
	float size;
	float pos_base;
	// Use this for initialization
	void Start () {
		// The panel starts closed at zero scale. state and counter are static and are not reset
		// here.
		bShow = false;
		xMaster.SetScale(gameObject,0,0,1);
		// The star sits 10 units below with a radius of 0.4 and a wait of 0.5. Parenting makes it
		// follow the panel.
		eff_twinkle_star = shop_ad_eff.start(gameObject.transform.position+new Vector3(0,-10,0),0.4f,0.5f);
		eff_twinkle_star.gameObject.transform.parent = transform;
	}

	void OnDisable(){
		shop_ad_eff.stop(eff_twinkle_star);
	}
	
	// Update is called once per frame
	float bcounter;
	void Update () {
		switch(state){
		case shop_ad_State._wait: break;
		case shop_ad_State._in:
			// Opening adds about 0.067 per frame at 60 fps, so it takes about a quarter of a
			// second.
			counter+=2*(Time.deltaTime + Time.smoothDeltaTime);
			if(counter < 1){
				size = xMath.RangePerDef(1, counter);
				xMaster.SetScale(gameObject,size,size,1);
			}else{
				xMaster.SetScale(gameObject,1,1,1);
				state = shop_ad_State._wait;
				bShow = true;
				counter = 0;
			}
			break;
		case shop_ad_State._out:
			// Closing adds twice as much per frame, so it takes about an eighth of a second.
			counter+=4*(Time.deltaTime + Time.smoothDeltaTime);
			if(counter < 1){
				size = xMath.RangePerDef(2, counter);
				xMaster.SetScale(gameObject,size,size,1);
			}else{
				xMaster.SetScale(gameObject,0,0,1);
				state = shop_ad_State._wait;
				bShow = false;
				counter = 0;
			}
			break;
		}

		// The label alpha repeats once a second: 0.2 plus 0.8 times the curve while bcounter runs
		// from 0 to 2.
		bcounter+=Time.deltaTime*2;
		if(bcounter<2){
			xMaster.SetAlphaDirect(free.gameObject,0.2f+0.8f*xMath.RangePerDef(1,bcounter));
		}else{
			bcounter = 0;
		}
	}
}
