/*
 * Drives one checkpoint marker through its bought and checked states and spawns its aura
 * particles. Start places a loaded lock icon beside the marker; if a saved PlayerPrefs flag for
 * this chapter, stage and checkpoint equals 1, it hides the buy prompt and enters a checked state.
 * setState, also reachable statically by index, stores the state and starts a coroutine. Each aura
 * loop runs only while the shared state field still matches, so a state change stops it at its
 * next tick.
 */
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine; 

public class CheckPoint : MonoBehaviour
{
	public GameObject cp_buy_title; 
	public GameObject cp_buy_arrow; 
	public GameObject cp_collider; 
	public GameObject type_eff_no_check1; 
	public GameObject type_eff_no_check2; 
	public GameObject type_eff_check; 
	private GameObject dynamic_lock_icon; 
	private check_State state; 
	/// <summary>
	/// Shared between both aura loops; every spawn overwrites it with a random uniform scale of 0.4
	/// to 1.2.
	/// </summary>
	private float scale = 1f;

	/// <summary>
	/// Finds the scene object named CheckPoint plus the index (CheckPoint2 for 2) and forwards the
	/// state to its CheckPoint component.
	/// </summary>
	public static void  setState ( int cp_index, check_State st  )
	{
		GameObject.Find ("CheckPoint" + cp_index).GetComponent<CheckPoint> ().setState (st);
	}

	public void  setState ( check_State st  )
	{
		state = st;
		switch (state) {
			case check_State.cp_buy_no:
				break;
			case check_State.cp_buy:
				if (dynamic_lock_icon != null) {
					xMaster.Move (dynamic_lock_icon.gameObject, 0f, 100f, 0f);
				} 
				StartCoroutine (fadeCheckPointer ());
				// Re-entering setState switches straight to cp_check, so the aura starts while the
				// prompt is still fading.
				this.setState (check_State.cp_check);
				break;
			case check_State.cp_check_no:
				StartCoroutine (showAuraCheckNo ());
				break;
			case check_State.cp_check:
				if (dynamic_lock_icon != null) {
					xMaster.Move (dynamic_lock_icon.gameObject, 0f, 100f, 0f);
				} 
				StartCoroutine (showAuraCheck ());
				break;
		}
	}

	private void  Start ()
	{
		// Turns the last character of the collider's name into a digit; a name ending in 3 gives
		// 3.
		int cp_num = cp_collider.gameObject.name[cp_collider.gameObject.name.Length - 1] - '0';
		dynamic_lock_icon = Instantiate (Resources.Load ("_prefabs/_cp/cp_lock_icon")) as GameObject;
		xMaster.setPosXw (dynamic_lock_icon.gameObject, base.transform.position.x + 1.6f);
		xMaster.setPosYw (dynamic_lock_icon.gameObject, base.transform.position.y + 0.8f);
		// The key packs chapter, stage and that digit: chapter 1, stage 5, digit 3 gives cp01053.
		// Without a stored 1, no state is set here.
		if (PlayerPrefs.GetInt (string.Format ("cp{0:00}{1:00}{2:0}", xStage.cur_chapter, xStage.cur_stage, cp_num), 0) == 1) {
			if (dynamic_lock_icon != null) {
				xMaster.Move (dynamic_lock_icon.gameObject, 0f, 100f, 0f);
			}
			cp_buy_title.SetActive (false);
			cp_buy_arrow.SetActive (false);
			if (xStage.cur_checked_cp > 0) {
				setState (check_State.cp_check);
			} else {
				setState (check_State.cp_check_no);
			}
		}
	}

	private IEnumerator fadeCheckPointer ()
	{
		float counter = 1f;
		while(true) {
			// Alpha drops 3 per second, so the prompt is gone after about a third of a second; the
			// final calls pin it at exactly 0.
			counter -= 3f * Time.deltaTime;
			xMaster.SetAlpha (cp_buy_arrow.gameObject, counter);
			xMaster.SetAlpha (cp_buy_title.gameObject, counter);
			if (counter <= 0f) {
				xMaster.SetAlpha (cp_buy_arrow.gameObject, 0f);
				xMaster.SetAlpha (cp_buy_title.gameObject, 0f);
				break;
			}
			yield return null;
		}
		yield break;
	}

	private IEnumerator showAuraCheckNo ()
	{
		int count = 1;
		while (state == check_State.cp_check_no) {
			GameObject aura = (Instantiate (type_eff_no_check2) as GameObject);
			xMaster.setPosX (aura, base.transform.position.x + Random.Range (-0.6f, 0.6f));
			xMaster.setPosY (aura, base.transform.position.y);
			this.scale = Random.Range (0.4f, 1.2f);
			xMaster.SetScale (aura, this.scale, this.scale, 1f);
			aura.GetComponent<spr_obj_cp_aura_2> ().sy = base.transform.position.y;
			aura.GetComponent<spr_obj_cp_aura_2> ().ey = Random.Range (0.3f, 0.6f);
			aura.transform.parent = base.gameObject.transform;
			// count runs 0, -1 (reset to 2), 1, 0, -1 and so on, so the extra type_eff_no_check1
			// effect appears on the second tick and then every third tick, about every 0.9 s.
			count--;
			switch (count) {
				case -1:
					count = 2;
					aura = (Instantiate (type_eff_no_check1) as GameObject);
					xMaster.setPosX (aura, base.transform.position.x);
					xMaster.setPosY (aura, base.transform.position.y - 0.25f);
					aura.transform.parent = base.gameObject.transform;
					break;
			}
			yield return new WaitForSeconds (0.3f);
		}
		yield break;
	}

	private IEnumerator showAuraCheck ()
	{
		bool bLow = false;
		while (state == check_State.cp_check) {
			GameObject aura = (Instantiate (type_eff_check) as GameObject);
			// The integer range gives 0 to 3, so one spawn in four is low: a narrow ±0.3 spread
			// and ey of 0.3 to 0.6. The rest spread ±0.9 with ey of 0.2 to 0.3.
			if (Random.Range (0, 4) == 0)
				bLow = true;
			else
				bLow = false;
			if (bLow) {
				xMaster.setPosX (aura, base.transform.position.x + Random.Range (-0.3f, 0.3f));
			} else {
				xMaster.setPosX (aura, base.transform.position.x + Random.Range (-0.9f, 0.9f));
			}
			xMaster.setPosY (aura, base.transform.position.y);
			xMaster.setPosZ (aura, 1f);
			this.scale = Random.Range (0.4f, 1.2f);
			xMaster.SetScale (aura, this.scale, this.scale, 1f);
			aura.GetComponent<spr_obj_cp_aura_2> ().sy = base.transform.position.y;
			if (bLow) {
				aura.GetComponent<spr_obj_cp_aura_2> ().ey = Random.Range (0.3f, 0.6f);
			} else {
				aura.GetComponent<spr_obj_cp_aura_2> ().ey = Random.Range (0.2f, 0.3f);
			}
			aura.transform.parent = base.gameObject.transform;
			yield return new WaitForSeconds (0.25f);
		}
		yield break;
	}
}
