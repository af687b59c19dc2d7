/*
 * Popup offering to unlock the next chapter, using one of two layouts chosen by nUnlockMode.
 * setShowFlip, called by the exit, coin and star buttons, starts closing while the popup is shown.
 * When hidden, it totals the stars earned so far, picks mode 1 if they meet the next chapter's
 * requirement and mode 0 otherwise, then starts opening. This object is never destroyed, so it can
 * reopen.
 */
using UnityEngine;
public enum unlock_State {_wait, _in, _out}
public class unlock_main : MonoBehaviour
{
	public static int	nUnlockMode = 0;
	
	public static bool	bShow;
	public GameObject	fade;
	public GameObject[] back;
	public GameObject[] btn_exit;
	public GameObject[] btn_unlock;
	public GameObject[] star_counter;
	public GameObject[] star_counter_more;

	public static int	need_more;
	public static float	counter;
	public static unlock_State	state;
	private float		pos_base;
	
	public static void setShowFlip() {
		if( bShow) {
			state = unlock_State._out;
		} else {
			int total_star=0;
			//. 상위 챕터까지 별 모아둔 것 계산
			for(int q=0;q<=xStage.cur_chapter;q++) {
				total_star += xStage.getChapterStar(q);
			}
			int n = xStage.NEXT_CHAP_NEED_STAR[xStage.cur_chapter];
			//. 다음 챕터 필요 별 계산
			if( n <= total_star) {
				//. 별로 해제
				unlock_main.need_more = total_star;
				unlock_main.nUnlockMode = 1;
				GameObject uf = GameObject.Find("in_ui_unlock_chap_btn_star");
				xMaster.setPosX(uf.gameObject, 0.0f);
			} else {
				//. 캐쉬로 해제
				unlock_main.need_more = total_star;
				unlock_main.nUnlockMode = 0;
			}
			state = unlock_State._in;
		}
	}
	
	void Start ()	{
		xMaster.setPosX(gameObject, Camera.main.gameObject.transform.position.x);
		xMaster.setPosY(gameObject, Camera.main.gameObject.transform.position.y + 10.0f);
		xMaster.SetAlphaDirect(fade.gameObject, 0.0f);
		pos_base = Camera.main.transform.position.y;
	}

	void Update () {
		switch(state) {
		case unlock_State._wait:
			break;
		case unlock_State._in:
			Prime31.AdMobAndroid.hideBanner(false);
			// back, star_counter and star_counter_more are indexed by nUnlockMode, so each needs
			// at least two entries.
			star_counter[nUnlockMode].GetComponent<xScore>().setScore(xStage.NEXT_CHAP_NEED_STAR[xStage.cur_chapter]);
			star_counter_more[nUnlockMode].GetComponent<xScore>().setScore(need_more);
			
			counter += 2.0f * (Time.deltaTime + Time.smoothDeltaTime);
			if( counter < 1.0f) {
				xMaster.setPosYw(fade.gameObject, Camera.main.transform.position.y);
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f * xMath.RangePerDef(1,counter));
			} else if( counter < (1.0f +1.0f)) {
				xMaster.setPosYw(back[nUnlockMode].gameObject, Camera.main.transform.position.y  + 10.0f - 10.0f *xMath.RangePerDef(1,counter-1.0f));
			} else {
				xMaster.setPosYw(back[nUnlockMode].gameObject, Camera.main.transform.position.y );
				state = unlock_State._wait;
				bShow = true;
				counter = 0.0f;
			}
			break;
		case unlock_State._out:
			counter += 1.0f * (Time.deltaTime + Time.smoothDeltaTime);
			if( counter < 1.0f) {
				xMaster.setPosYw(back[nUnlockMode].gameObject, Camera.main.transform.position.y +10.0f + 10.0f *xMath.RangePerDef(1,counter-1.0f));
			} else if( counter < (1.0f + 1.0f)) {
				xMaster.SetAlphaDirect(fade.gameObject, 0.6f -0.6f * xMath.RangePerDef(1, counter-1.0f));
			} else {
				// Parking the fade 10 units above the camera at zero alpha restores the Start
				// layout for the next opening.
				xMaster.setPosYw(fade.gameObject, Camera.main.gameObject.transform.position.y + 10.0f);
				xMaster.SetAlphaDirect(fade.gameObject, 0.0f);
				state = unlock_State._wait;
				bShow = false;
				counter = 0.0f;
			}
			break;
		}
	}
}
