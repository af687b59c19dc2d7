/*
 * Moves an object around a closed path of relative moves, where each Vector3 holds x and y offsets
 * and a z angle. When the path ends, the object takes an extra leg back to its starting local
 * position, then loops. Start builds movePos, the running end points from that start, and
 * resetData does the same; Start skips this in unlimited mode. Update eases from the previous
 * point by the current move as counter goes from 0 to 1, then calls addStep. It also blinks an
 * optional light and plays either a looping cite sound or a one-shot stone sound.
 */
using UnityEngine;

public class Barr_stone : MonoBehaviour {

	public bool bSound = false;
	public bool bCite = false;
	public float lightSpeed = 1f;
	float lcount = 0;
	public GameObject light;
	public float speed = 1f;
	public Vector3[] move;
	Vector3[] movePos;
	bool bLaunch;
	int step_prev;
	int step;
	float counter;
	public float move_size = 1f;
	Vector3 def_pos = Vector3.zero;

	float prev = 0;

	public void resetData(float _speed, float _x, float _y, float _rotate){
		speed = _speed;
		xMaster.SetAngle(gameObject, 0,0,0);
		// The given x, y and rotation replace only the first move.
		move[0] = new Vector3(_x,_y,_rotate);
		
		step = 0;
		// Setting step_prev to move.Length makes the first leg start from def_pos.
		step_prev = move.Length;
		movePos = new Vector3[move.Length];
		def_pos = transform.localPosition;
		for (int i=0; i<move.Length; i++) {
			if(i==0 || !bLaunch) move[i] = move[i] * move_size;	// moves kept from an earlier launch are scaled already
			if(i==0){
				// For example, with def_pos (0,0,0) and moves (1,0,0) and (0,2,0), movePos becomes
				// (1,0,0) and (1,2,0), and the home leg getMove(2) is (-1,-2,0).
				movePos[i] = def_pos + move[i];
			}else{
				movePos[i] = movePos[i-1] + move[i];
			}
		}
		bLaunch = true;
	}

	// Use this for initialization
	void Start () {
		if (xStage.bUnlimitMode) {
			return;
		}
		step = 0;
		step_prev = move.Length;
		movePos = new Vector3[move.Length];
		def_pos = transform.localPosition;
		for (int i=0; i<move.Length; i++) {
			move[i] = move[i] * move_size;
			if(i==0){
				movePos[i] = def_pos + move[i];
			}else{
				movePos[i] = movePos[i-1] + move[i];
			}
		}
		bLaunch = true;
	}
	
	/// <summary>
	/// A step equal to move.Length stands for the home point rather than an index into movePos.
	/// </summary>
	public Vector3 getPos(int step){
		if(step == move.Length){
			return def_pos;
		}
		return movePos[step];
	}
	public Vector3 getMove(int step){
		if(step == move.Length){
			return def_pos - movePos[move.Length-1];
		}
		return move[step];
	}
	public void addStep(){
		step_prev = step;
		step++;
		// step cycles from 0 to move.Length inclusive, so one lap has move.Length+1 legs.
		if (step > move.Length) {
			step = 0;
		}
	}
	

	// Update is called once per frame
	void Update () {
		if(bLaunch == false){
			return;
		}

		if(move == null)  return;
		if (this.bCite) {
			// The cite sound restarts only after one clip length has passed, so it loops without
			// overlapping itself.
			if(Time.realtimeSinceStartup - prev > xMusic.me.s_b_cite.length){
				xMusic.PlayEffectSensitive(this.gameObject, xMusic.me.s_b_cite);
				prev = Time.realtimeSinceStartup;
			}

		} else {
			if(bSound){
				// bSound is one-shot: it is cleared after one play and must be set again from
				// outside.
				bSound = false;
				xMusic.PlayEffectSensitive(this.gameObject, xMusic.me.s_b_stone);
			}
		}
		
		if(light!=null){
			lcount+=Time.deltaTime * lightSpeed * 2;
			// The light alpha follows a curve while lcount runs from 0 to 2, then snaps to 0 and
			// repeats.
			if(lcount<2){	
				xMaster.SetAlpha(light.gameObject,xMath.RangePerDef(1,lcount));
			}else{
				lcount = 0;
				xMaster.SetAlpha(light.gameObject,0);
			}
		}

		counter+=Time.deltaTime*speed;
		if(counter<=1){
			// The previous point plus the eased fraction of the current move ends at getPos(step)
			// when the curve reaches 1.
			xMaster.setPosX(gameObject,getPos(step_prev).x+ getMove(step).x*xMath.RangePerTension(0,1,1,counter,0));
			xMaster.setPosY(gameObject,getPos(step_prev).y+ getMove(step).y*xMath.RangePerTension(0,1,1,counter,0));
			xMaster.SetAngle(gameObject,0,0,getPos(step_prev).z+ getMove(step).z*xMath.RangePerTension(0,1,1,counter,0));

		}else{
			// The frame on which counter passes 1 draws nothing, and the next leg starts from 0.
			counter = 0;
			addStep();
		}
		
	}
}
