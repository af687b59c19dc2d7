/*
 * Bobs an icon by setting its y each frame to 0.1 times xMath.RangePerDef curve 1 of a running
 * counter.
 */
using UnityEngine; 

public class cp_lock_icon : MonoBehaviour
{
	public Vector3 pos_base; 
	private float counter; 
	private int mode; 
	public float speed = 1f;

	private void  Start ()
	{
		pos_base = base.transform.position;
		counter = 0f;
		mode = 0;
	}

	private void  Update ()
	{
		// The counter advances by both frame-time measures, times 3 and speed.
		this.counter += (Time.smoothDeltaTime + Time.deltaTime) * 3f * this.speed;
		xMaster.setPosY (base.gameObject, 0.1f * xMath.RangePerDef (1, this.counter));
	}
}
