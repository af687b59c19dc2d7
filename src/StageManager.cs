/*
 * Acts as the stage's goal trigger. When the player layer enters while idle, it pushes the
 * player's box collider far away, disables the `Bird` and `BirdMove` scripts, sets the clear state
 * and starts `PlayerOut`. On the next `Update`, the clear state shows the result screen if the
 * bird is alive and moves to NONE, so it runs once. `PlayerOut` optionally glides the bird out,
 * then saves progress.
 */
using UnityEngine;
using System.Collections;

public class StageManager : MonoBehaviour {

	public enum State : int {
		State_NONE = -1,
		State_IDLE = 0,
		State_CLEAR = 1
	}
	
	public GameObject[] easyList;
	public GameObject type_fade;
	/// <summary>
	/// Static, so it is shared by every `StageManager`; `Start` resets it to idle.
	/// </summary>
	public static StageManager.State state = State.State_IDLE;
	public void checkEasyModeObject()
	{
		if(!xStage.bEasyMode) {
			return;
		}
		
		for(int i = 0; i < easyList.Length; i++) {
			GameObject obj = easyList[i];
			if(obj != null) {
				// In easy mode, listed objects are moved under `xStage.hide`; null entries are
				// skipped.
				obj.transform.parent = xStage.hide.transform;
			}
		}
	}

	// Use this for initialization
	void Start () {
		state = StageManager.State.State_IDLE;
		checkEasyModeObject();
	}
	
	// Update is called once per frame
	void Update () {
		switch (state) {
			case StageManager.State.State_NONE: {
				break;
			}
			case StageManager.State.State_IDLE: {
				break;
			}
			case StageManager.State.State_CLEAR: {
				if(!Bird.bDead) {
					res_main.state = res_State._in;
				}
				state = StageManager.State.State_NONE;
				break; 
			}
		}
	}
	
	float counter = 0;
	public float end_angle = -1;
	void OnTriggerEnter(Collider hit) {
		int hit_layer = hit.gameObject.layer;
		
		if(hit_layer == LayerMask.NameToLayer("Player"))
		{
			switch (state) {
				case StageManager.State.State_NONE: {
					break;
				}
				case StageManager.State.State_IDLE: {
					// The collider is moved before the dead check, so a dead bird also stops
					// producing hits.
					GameObject.Find("BirdPlayer").GetComponent<BoxCollider>().center = new Vector3(-1000, -1000, -1000);
					
					if(BirdMove.state == bState.State_DEAD) return;
					if(hit_layer == LayerMask.NameToLayer("Player")) {
						GameObject.Find("BirdPlayer").GetComponent<BoxCollider>().center = new Vector3(-1000, -1000, -1000);
						state = StageManager.State.State_CLEAR;
						Bird.me.enabled = false;
						BirdMove.me.enabled = false;
						
						StartCoroutine(PlayerOut(hit));
					}
					else {
					}
					break;
				}
				case StageManager.State.State_CLEAR: {
					break;
				}
			}
		}
	}
	
	// 클리어 과정
	public IEnumerator PlayerOut(Collider hit) {
		// A negative `end_angle` (the default is −1) skips the glide. Otherwise the bird moves
		// along `end_angle` at 20 units per second for one second.
		if(end_angle >= 0) {
			counter = 0;
			while(true)
			{
				counter += Time.deltaTime;
				if(counter < 1)
				{
					xMaster.MoveByAngle(BirdMove.me.gameObject, end_angle, Time.deltaTime * 20);
					yield return null;
				} else {
					break;
				}
			}
		}
		
		// 새로운 스테이지 깼다면 기록 갱신
		int max_chapter = xStage.GetMaxRecordChapter();
		int max_stage = xStage.GetMaxRecordStage();
		// Records advance only forward. With a best of 2-5, clearing 2-7 writes stage 7; clearing
		// 3-1 writes chapter 3 and stage 1.
		if(max_chapter < xStage.cur_chapter) {
			PlayerPrefs.SetInt("max_chapter", xStage.cur_chapter);
			PlayerPrefs.SetInt("max_stage", xStage.cur_stage);
		} else if(max_chapter == xStage.cur_chapter && max_stage < xStage.cur_stage) {
			PlayerPrefs.SetInt("max_stage", xStage.cur_stage);
		}
		
		// The item count is saved on every clear, whether or not a record changed.
		PlayerPrefs.SetInt("current_item_count", item_1.count);
	}
	
}
