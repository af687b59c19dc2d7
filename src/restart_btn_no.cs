/*
 * Decline button for the restart confirmation; it zeroes dead_main's counter and starts the
 * _in_rst_out transition.
 */
using UnityEngine;

public class restart_btn_no : xUIButton {
	
	
	void onClick()
	{
		dead_main.counter = 0;
		dead_main.state = dead_State._in_rst_out;
	}
	
}
