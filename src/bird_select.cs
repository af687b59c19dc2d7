/*
 * Bounces the chosen bird on the bird-choice screen and keeps the other two at rest. Start records
 * each of the three birds' resting world Y and hides the lock icon of bird 0 or 2 when its
 * isMyBird PlayerPrefs flag is 1. It then restores the saved choice into the static main_bird.
 * Update reads main_bird every frame, so when btn_sel_char changes it the hop moves to the new
 * bird on the next frame.
 */
using UnityEngine;
using System.Collections;

public class bird_select : MonoBehaviour
{
	
	public GameObject[] bird_spr;
	public GameObject[] bird;

	public float[] jump_angle;
	public float[] jump_depth;
	public float[] speed;
	
	/// <summary>
	/// This phase is shared by whichever bird is selected, and it is not reset when main_bird
	/// changes.
	/// </summary>
	float counter;
	
	public static int main_bird = 1;
	float[] pos_base = new float[3];
	
    IEnumerator Start ()
    {
		for(int i = 0; i < 3; ++i)
		{
			pos_base[i] = bird[i].transform.position.y;
		}
		
		if(PlayerPrefs.GetInt("isMyBird0", 0) == 1)
		{
			GameObject.Find("in_char_lock0").SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("isMyBird2", 0) == 1)
		{
			GameObject.Find("in_char_lock2").SetActive(false);
		}
		
		main_bird = PlayerPrefs.GetInt("main_bird", 1);
		
		// The wait holds back only the animation and the price panel; Update already bounces the
		// restored bird during it.
		yield return new WaitForSeconds(0.5f);
		
		bird_spr[main_bird].GetComponent<tk2dSpriteAnimator>().Play();
		vip_bird_price_panel.setMode(main_bird);
    }
    
    void Update ()
    {
		for(int q = 0; q < 3; ++q)
		{
			if(q == main_bird)
			{
				if(main_bird == 1)
				{
					// Bird 1 runs a cycle from 0 to 4. At a speed of 2 that lasts 2 seconds before
					// the snap back to base and the reset.
					counter += Time.deltaTime*speed[main_bird];
					if(counter < 4)
					{
						xMaster.setPosYw(bird[main_bird].gameObject, pos_base[main_bird]+jump_depth[main_bird]*xMath.RangePerDef(1, counter));
					}
					else
					{
						xMaster.setPosYw(bird[main_bird].gameObject, pos_base[main_bird]);
						
						counter = 0;
					}
				}
				else
				{
					counter += Time.deltaTime*speed[main_bird];
					if(counter < 2)
					{
						xMaster.setPosYw(bird[main_bird].gameObject, pos_base[main_bird]+jump_depth[main_bird]*xMath.RangePerDef(1, counter));
						xMaster.SetAngle(bird[main_bird].gameObject, 0, 0, (bird[main_bird].transform.position.y-pos_base[main_bird])*jump_angle[main_bird]);
					}
					else
					{
						counter = 0;
					}
				}
			}
			else
			{
				// Only a bird that has left its base is touched, so a bird at rest costs a single
				// comparison each frame.
				if(bird[q].gameObject.transform.position.y != pos_base[q])
				{
					xMaster.setPosYw(bird[q].gameObject, pos_base[q]);
					xMaster.SetAngle(bird[q].gameObject, 0, 0, 0);
					bird_spr[q].GetComponent<tk2dSpriteAnimator>().Stop();
					bird_spr[q].GetComponent<tk2dSpriteAnimator>().SetFrame(0);
				}
			}
		}
    }
}
