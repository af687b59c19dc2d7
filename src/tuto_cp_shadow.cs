/*
 * Loops a tutorial hint that shows an arrow and a bird sliding diagonally. Start shifts both up
 * and left by movement and keeps those as base positions. Each pass fades them in over 0.5 s, then
 * slides the arrow and then the bird by movement along x and -y for 0.25 s each. After a 0.2 s
 * pause it fades both out over 0.5 s, resets them to the bases, and waits about 0.33 s before
 * starting again.
 */
using UnityEngine; 

public class tuto_cp_shadow : MonoBehaviour
{
	public GameObject arrow; 
	public GameObject bird; 
	public float movement = 0.5f; 
	private Vector3 pos_arrow; 
	private Vector3 pos_bird; 
	private float counter; 
	private int mode;

	private void  Start ()
	{
		// This offset is undone by the slides where their curves reach 1, so the shapes end near
		// their placed positions.
		xMaster.Move (this.arrow.gameObject, -this.movement, this.movement, 0f);
		xMaster.Move (this.bird.gameObject, -this.movement, this.movement, 0f);
		this.pos_arrow = this.arrow.transform.position;
		this.pos_bird = this.bird.transform.position;
		xMaster.SetAlphaDirect (this.arrow.gameObject, 0f);
		xMaster.SetAlphaDirect (this.bird.gameObject, 0f);
		this.mode = 0;
	}

	private void  Update ()
	{
		switch (this.mode) {
			case 0:
			{
				this.counter += Time.deltaTime * 2f;
				if (this.counter < 1f) {
					xMaster.SetAlphaDirect (this.arrow.gameObject, xMath.RangePerDef (1, this.counter));
					xMaster.SetAlphaDirect (this.bird.gameObject, xMath.RangePerDef (1, this.counter));
				} else {
					xMaster.SetAlphaDirect (this.arrow.gameObject, 1f);
					xMaster.SetAlphaDirect (this.bird.gameObject, 1f);
					this.counter = 0f;
					this.mode = 1;
				}
				break;
			}
			case 1:
			{
				this.counter += Time.deltaTime * 4f;
				if (this.counter < 1f) {
					// The arrow follows curve 4 and the bird follows curve 1, so the two move with
					// different easing.
					xMaster.setPosXw (this.arrow.gameObject, this.pos_arrow.x + this.movement * xMath.RangePerDef (4, this.counter));
					xMaster.setPosYw (this.arrow.gameObject, this.pos_arrow.y - this.movement * xMath.RangePerDef (4, this.counter));
				} else {
					this.counter = 0f;
					this.mode = 2;
				}
				break;
			}
			case 2:
			{
				this.counter += Time.deltaTime * 4f;
				if (this.counter < 1f) {
					xMaster.setPosXw (this.bird.gameObject, this.pos_bird.x + this.movement * xMath.RangePerDef (1, this.counter));
					xMaster.setPosYw (this.bird.gameObject, this.pos_bird.y - this.movement * xMath.RangePerDef (1, this.counter));
				} else {
					this.counter = 0f;
					this.mode = 3;
				}
				break;
			}
			case 3:
			{
				this.counter += Time.deltaTime * 5f;
				if (this.counter > 1f) {
					this.counter = 0f;
					this.mode = 4;
				}
				break;
			}
			case 4:
			{
				this.counter += Time.deltaTime * 2f;
				if (this.counter < 1f) {
					xMaster.SetAlphaDirect (this.arrow.gameObject, xMath.RangePerDef (2, this.counter));
					xMaster.SetAlphaDirect (this.bird.gameObject, xMath.RangePerDef (2, this.counter));
				} else {
					xMaster.SetAlphaDirect (this.arrow.gameObject, 0f);
					xMaster.SetAlphaDirect (this.bird.gameObject, 0f);
					// Restores the bases while invisible, so the next pass starts from the shifted
					// positions.
					xMaster.SetPos (this.arrow.gameObject, this.pos_arrow);
					xMaster.SetPos (this.bird.gameObject, this.pos_bird);
					this.counter = 0f;
					this.mode = 5;
				}
				break;
			}
			case 5:
			{
				this.counter += Time.deltaTime * 3f;
				if (this.counter > 1f) {
					this.counter = 0f;
					this.mode = 0;
				}
				break;
			}
		}
	}
} 
