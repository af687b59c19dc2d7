/*
 * Plays a two-phase pop for a sprite that starts invisible and flat. Phase 0 grows alpha and y
 * scale along curve 1 over about 0.67 s. Phase 1 sets x scale from curve 2 and fades alpha as 1
 * minus curve 4 over 0.5 s, then destroys the object.
 */
using UnityEngine; 

public class spr_obj_cp_aura_1 : MonoBehaviour
{
	private int state; 
	private float counter;

	private void  Start ()
	{
		xMaster.SetAlpha (base.gameObject, 0f);
		xMaster.SetScale (base.gameObject, 1f, 1f, 1f);
		xMaster.SetScale (base.gameObject, 1f, 0f, 1f);
	}

	private void  Update ()
	{
		switch (this.state) {
			case 0:
			{
				this.counter += 1.5f * Time.deltaTime;
				xMaster.SetAlpha (base.gameObject, xMath.RangePerDef (1, this.counter));
				xMaster.SetScale (base.gameObject, 1f, xMath.RangePerDef (1, this.counter), 1f);
				if (this.counter >= 1f) {
					this.counter = 0f;
					// Snaps to full size, since the curve value at the end of the phase may not be
					// exactly 1.
					xMaster.SetScale (base.gameObject, 1f, 1f, 1f);
					this.state++;
				}
				break;
			}
			case 1:
			{
				this.counter += 2f * Time.deltaTime;
				xMaster.SetScale (base.gameObject, 1f - this.counter, 1f, 1f);
				xMaster.SetScale (base.gameObject, new Vector3 (xMath.RangePerDef (2, this.counter), 1f, 1f));
				xMaster.SetAlpha (base.gameObject, 1f - xMath.RangePerDef (4, this.counter));
				if (this.counter >= 1f) {
					Destroy (base.gameObject);
				}
				break;
			}
		}
	}
} 
