/*
 * Drives the main camera and the stage's item gauge each frame. `Start` resets the static flags,
 * which otherwise keep their values across scene loads. `Update` clears `bCameraMoveByBird` and
 * stops while paused. Outside unlimit mode it animates the gauge. Then it pans right to keep up
 * with the bird, locks x and then y at the stopper, moves vertically under the hill-climb
 * settings, and applies screen shake.
 */
using UnityEngine;
using System.Collections;

public class MoveCamera : MonoBehaviour {
	
	public static bool isFreefalling = false;
	public static float HillClimbPower = 0;			// 상승 or 하강시 힘
	public static float HillClimbLimitY = 0;		// 상승 or 하강시 한계점
	
	public GameObject eff_star;
	GameObject bird;
	public GameObject stopper;
	public static bool bStopCameraX = false;
	public static bool bStopCameraY = false;
	public GameObject item;
	int itemCountPrev = 0;
	public GameObject itemGauge;
	public int stage_item_count;
	int stage_item_max = 20;
	bool isUpperStop = true;
	public static bool bCameraMoveByBird = false;
	
	public static bool bStopped = true;
	
	Material m_Material;
	
	/// <summary>
	/// Forwards to `xMaster.setQuake`; the shake itself is applied by `xMaster.DoQuake` in
	/// `Update`.
	/// </summary>
	public static void setQuake(int num, float power) {
		xMaster.setQuake(num, power);
	}
	
	/// <summary>
	/// After 0.6 s, bursts 30 + 2 × count star effects at the star for the current count: 32 at 1,
	/// 54 at 12 and 66 at 18. Other counts spawn nothing. The count is read after the wait.
	/// </summary>
	IEnumerator shotStar() {
		yield return new WaitForSeconds(0.6f);
		GameObject target = null;
		switch(item_1.count)
		{
		case 1:
			target = GameObject.Find("star1");
			break;
		case 12:
			target = GameObject.Find("star2");
			break;
		case 18:
			target = GameObject.Find("star3");
			break;
		}
		if(target != null)
		{
			
			for(int i=0; i<30 + item_1.count * 2; i++) {
				GameObject eff = Instantiate(eff_star) as GameObject;
				eff.transform.position = target.transform.position;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		itemCountPrev = 0;
		bStopped = true;
		bStopCameraX = false;
		bStopCameraY = false;
		HillClimbPower = 0;
		HillClimbLimitY = 0;
		
		if(itemGauge == null)
		{
			itemGauge = GameObject.Find("UI_gauge");
		}
		
		GameObject recordBtn = GameObject.Find("ep_record_btn");
		if(recordBtn != null) {
			recordBtn.gameObject.transform.parent = gameObject.transform;
		}
	}
	
	// Update is called once per frame
	void Update () {		
		bCameraMoveByBird = false;
		
		if(xStage.bPause) return;
		
		// item gauge
		if(!xStage.bUnlimitMode)
		{
			tk2dClippedSprite s = null;
			if(itemGauge != null)
				s = itemGauge.GetComponent<tk2dClippedSprite>();
			if(s != null) {
				// A newly collected item starts the star burst, and the gauge waits until the next
				// frame to grow.
				if(itemCountPrev < item_1.count) {
					itemCountPrev = item_1.count;
					StartCoroutine(shotStar());
				} else {
					// The fill grows 0.2 per second toward count / 20. With 12 items the target is
					// 0.6. Once the width reaches or passes it, the width is snapped exactly and
					// the earned stars are lit at full colour.
					if(s.ClipRect.width < (float)itemCountPrev / (float)stage_item_max)
					{
						s.ClipRect = new Rect(0, 0, s.ClipRect.width + 0.2f * Time.deltaTime, 1);
					}
					else if(s.ClipRect.width != (float)itemCountPrev / (float)stage_item_max)
					{
						s.ClipRect = new Rect(0, 0, (float)itemCountPrev / (float)stage_item_max, 1);
						if(item_1.count >= 1)
							GameObject.Find("star1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
						if(item_1.count >= 12)
							GameObject.Find("star2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
						if(item_1.count >= 18)
							GameObject.Find("star3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
					}
				}
			}
		}
		
		
		// camera
		if(BirdMove.bHome) return;
		
		if(bird == null) bird = GameObject.Find("BirdPlayer");
		// The fixed per-frame step `xData.FRAME` is used instead of `Time.deltaTime`, so pan speed
		// follows frame count, not elapsed time.
		float deltaTime = xData.FRAME;
		
		// While the bird is dead the camera only shakes and does not pan.
		if(BirdMove.state == bState.State_DEAD) {
			xMaster.DoQuake();
			return;
		}
		
		if(stopper != null)
		{
			if((Camera.main.transform.position.x > stopper.transform.position.x) && !bStopCameraX)
			{
				bStopCameraX = true;
			}
			// The y lock is set only after the x lock and while `isUpperStop` holds, once the
			// camera drops below the stopper.
			if((Camera.main.transform.position.y < stopper.transform.position.y) && bStopCameraX && isUpperStop && !bStopCameraY)
			{
				bStopCameraY = true;
			}
		}
		
		if(!bStopCameraX) {
			// The camera pans only while it is less than 5 units ahead of the bird.
			if(bird.transform.position.x + 5 > Camera.main.transform.position.x) {
				bCameraMoveByBird = true;
				Camera.main.transform.Translate(new Vector3(2.5f * deltaTime, 0));
			} else {
				bCameraMoveByBird = false;
			}
		}
		
		if(bStopCameraY) {
			return;
		}
		
		// The camera climbs or descends at `HillClimbPower` until it reaches `HillClimbLimitY`,
		// and reaching it clears free-fall. In free-fall it moves under power only within 3 units
		// of the limit; before that, it follows a bird more than 0.3 below it. Example: with power
		// −2, limit −10 and camera −4, it tracks the bird down to −7, then descends at 2 × FRAME
		// per frame.
		if(	(HillClimbPower > 0 && Camera.main.transform.position.y < HillClimbLimitY) || 
			(HillClimbPower < 0 && Camera.main.transform.position.y > HillClimbLimitY)) {
			if(isFreefalling) {
				if( (HillClimbPower > 0 && Camera.main.transform.position.y > HillClimbLimitY - 3) ||
					(HillClimbPower < 0 && Camera.main.transform.position.y < HillClimbLimitY + 3)
				)
					Camera.main.transform.Translate(new Vector3(0, HillClimbPower * deltaTime));
				else if(Bird.me.transform.position.y - Camera.main.transform.position.y < -0.3f) {
					xMaster.setPosY(Camera.main.gameObject, Bird.me.transform.position.y + 0.3f);
				}
			}
			else {
				Camera.main.transform.Translate(new Vector3(0, HillClimbPower * deltaTime));
			}
		} else {
			isFreefalling = false;
		}
		
		// do quake
		xMaster.DoQuake();
		
	}
	
	/// <summary>
	/// Builds a material from inline shader source on every call, with alpha blending and no depth
	/// write. It draws a full-screen quad in 0–1 orthographic coordinates at z = −1 in the given
	/// colour and alpha.
	/// </summary>
	void DrawQuad (Color aColor, float aAlpha)
	{
    	m_Material = new Material( "Shader \"Plane/No zTest\" { SubShader { Pass { " +
			"Blend SrcAlpha OneMinusSrcAlpha " + 
			"ZWrite Off Cull Off Fog { Mode Off } " +
			"BindChannels { " +
			"Bind \"Color\",color } " +
			"} } }" );
		
    	aColor.a = aAlpha;
    	m_Material.SetPass(0);
    	GL.Color(aColor);
    	GL.PushMatrix();
    	GL.LoadOrtho(); 
    	GL.Begin(GL.QUADS);
    	GL.Vertex3(0, 0, -1);
    	GL.Vertex3(0, 1, -1);
    	GL.Vertex3(1, 1, -1);
    	GL.Vertex3(1, 0, -1);
    	GL.End();
    	GL.PopMatrix();
	}
	
}
