/*
 * Confirm button that starts dead_main's _rst_out transition, but only when no other transition is
 * running.
 */
using UnityEngine;

public class restart_btn_yes : xUIButton {
	
	
	void onClick()
	{
		if(dead_main.state == dead_State._wait){
			dead_main.counter = 0;
			dead_main.state = dead_State._rst_out;
		}	
	}
	
}
