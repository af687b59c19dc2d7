/*
 * Moves a bolt up and down between `limit_bot` and `limit_top`, reversing direction only after it
 * has crossed a limit. Outside unlimit mode, `Start` randomises the starting height, a speed
 * between 1 and 2, and the direction. In unlimit mode those values come from `resetData`, and the
 * bolt moves only while its holder is less than 6 units right of the camera.
 */
using UnityEngine;

public class Barr_bolt : MonoBehaviour {

	public GameObject bolt;
	
	float counter;
	
	public float limit_top = 3;
	public float limit_bot = -3;
	
	float speed = 1;
	int move_direct = -1;

	// Use this for initialization
	void Start () {
		if(!xStage.bUnlimitMode) {
			xMaster.setPosYw(bolt.gameObject, limit_bot + Random.Range(0, limit_top - limit_bot));
			speed = Random.Range(1f, 2f);
			// The integer overload of `Random.Range` excludes its upper bound, so this yields 0 or
			// 1, an even chance of −1 or 1.
			move_direct = Random.Range(0, 2) == 0 ? -1 : 1;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if(xStage.bUnlimitMode) {
			if(move_direct == 1) {
				if(bolt.transform.position.y > limit_top) {
					move_direct = -1;
				}
			}
			
			if(move_direct == -1) {
				if(bolt.transform.position.y < limit_bot) {
					move_direct = 1;
				}
			}
			
			if(gameObject.transform.position.x < Camera.main.gameObject.transform.position.x + 6)
				xMaster.Move(bolt, 0, move_direct * speed * Time.deltaTime, 0);
		}
		else {
			if(move_direct == 1) {
				if(bolt.transform.position.y > limit_top) {
					move_direct = -1;
				}
			}
			
			if(move_direct == -1) {
				if(bolt.transform.position.y < limit_bot) {
					move_direct = 1;
				}
			}

			xMaster.Move(bolt, 0, move_direct * speed * Time.deltaTime, 0);
		}
	}
	
	public void resetData(float start_bolt_y, bool bDown, float _speed) {
		xMaster.setPosY(bolt.gameObject, start_bolt_y);
		move_direct = bDown ? -1 : 1;
		speed = _speed;
	}
}
