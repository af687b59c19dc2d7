/*
 * Rises, fades in and destroys itself after 2 s. The counter grows 0.5 per second, and ey scales
 * the per-frame rise along curve 1.
 */
using UnityEngine; 

public class spr_obj_cp_aura_2 : MonoBehaviour
{
	public float sy; 
	public float ey; 
	private int state; 
	private float counter;

	private void  Start ()
	{
		this.state = 0;
		xMaster.SetAlpha (base.gameObject, 0f);
	}

	private void  Update ()
	{
		switch (this.state) {
			case 0:
			{
				counter += 0.5f * Time.deltaTime;
				xMaster.Move (base.gameObject, 0f, 2.8f * xMath.RangePerDef (1, this.counter) * ey * Time.deltaTime, 0f);
				// Doubling the counter makes the alpha curve run twice as fast as the rise.
				xMaster.SetAlpha (base.gameObject, xMath.RangePerDef (1, this.counter * 2f));
				if (this.counter >= 1f) {
					this.counter = 0f;
					this.state++;
					Destroy (base.gameObject);
				}
				break;
			}
		}
	}
} 
