/*
 * Shows the three birds in the in-stage character view and bounces the chosen one. Start gives
 * birds 0 and 2 either their owned or their free animation library and first sprite, based on the
 * isMyBird flags. It then stores each bird's resting Y, starts the chosen bird's animation and
 * registers that animator with select_btn_sel_char. It also places capture over the chosen bird.
 * Update bounces the chosen bird and returns the others to rest, stopped on frame 0.
 */
using UnityEngine;

public class select_character : MonoBehaviour
{
	
	
	public GameObject capture;
	
	public GameObject[] bird_spr;
	public GameObject[] bird;

	public float[] jump_angle;
	public float[] jump_depth;
	public float[] speed;
	
	float counter;
	
	/// <summary>
	/// Copied from bird_select.main_bird by btn_stage.onFadeComplete before the Stage scene loads.
	/// Start and Update index three-element arrays with it, so it must be 0, 1 or 2.
	/// </summary>
	public static int main_bird = 1;
	float[] pos_base = new float[3];
	
    void Start ()
    {
		if(PlayerPrefs.GetInt("isMyBird0", 0) == 1)
		{
			bird_spr[0].GetComponent<tk2dSpriteAnimator>().Library = Resources.Load("_prefabs/_ani/ani_bird_big", typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
			bird_spr[0].GetComponent<tk2dSprite>().SetSprite("big_bird_1");
		}
		else
		{
			bird_spr[0].GetComponent<tk2dSpriteAnimator>().Library = Resources.Load("_prefabs/_ani/ani_bird_big_free", typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
			bird_spr[0].GetComponent<tk2dSprite>().SetSprite("big_bird_free_1");
		}
		
		if(PlayerPrefs.GetInt("isMyBird2", 0) == 1)
		{
			bird_spr[2].GetComponent<tk2dSpriteAnimator>().Library = Resources.Load("_prefabs/_ani/ani_bird_small", typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
			bird_spr[2].GetComponent<tk2dSprite>().SetSprite("bird_small_1");
		}
		else
		{
			bird_spr[2].GetComponent<tk2dSpriteAnimator>().Library = Resources.Load("_prefabs/_ani/ani_bird_small_free", typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
			bird_spr[2].GetComponent<tk2dSprite>().SetSprite("bird_small_free_1");
		}
		
		for(int i = 0; i < 3; i++)
		{
			// Resting heights sit 10 units below where the birds are at Start.
			pos_base[i] = bird[i].transform.position.y-10.0f;
		}
		
		bird_spr[main_bird].GetComponent<tk2dSpriteAnimator>().Play();
		select_btn_sel_char.cur_played = bird_spr[main_bird].GetComponent<tk2dSpriteAnimator>();
		
		// Capture takes the chosen bird's x and is placed half a unit above the parent's y.
		capture.transform.position = new Vector3(
			bird[main_bird].transform.position.x
			,
			gameObject.transform.parent.gameObject.transform.position.y + 0.5f
			,
			0);
    }
    
    void Update ()
    {
		for(int q = 0; q < 3; q++)
		{
			if(q == main_bird)
			{
				if(main_bird == 1)
				{
					counter += Time.deltaTime*speed[main_bird];
					if(counter < 4)
					{
						// Bird 1 rides 0.1 above its base during the hop and is put back exactly
						// on base at the end of each 4-unit cycle.
						xMaster.setPosY(bird[main_bird].gameObject, 0.1f + pos_base[main_bird]+jump_depth[main_bird]*xMath.RangePerDef(1, counter));
					}
					else
					{
						xMaster.setPosY(bird[main_bird].gameObject, pos_base[main_bird]);
						
						counter = 0;
					}
				}
				else
				{
					counter += Time.deltaTime*speed[main_bird];
					if(counter < 2)
					{
						// The other birds ride 0.1 below base. Unlike bird_select, they get no
						// tilt and are not snapped back when their 2-unit cycle restarts.
						xMaster.setPosY(bird[main_bird].gameObject, -0.1f + pos_base[main_bird]+jump_depth[main_bird]*xMath.RangePerDef(1, counter));
					}
					else
					{
						counter = 0;
					}
				}
			}
			else
			{
				if(bird[q].gameObject.transform.position.y != pos_base[q])
				{
					xMaster.setPosY(bird[q].gameObject, pos_base[q]);
					bird_spr[q].GetComponent<tk2dSpriteAnimator>().Stop();
					bird_spr[q].GetComponent<tk2dSpriteAnimator>().SetFrame(0);
				}
			}
		}
    }
}
