/*
 * Closes the checkpoint popup and returns the bird to its wait state.
 */
using UnityEngine;

public class cp_btn_x : xUIButton
{
	void onClick() {
		cp_main.counter = 0.0f;
		cp_main.state = cp_State._out;
		BirdMove.state = bState.State_WAIT;
		
	}
}
