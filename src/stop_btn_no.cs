/*
 * Closes the pause dialog by setting stop_main's static state to _out.
 */
using UnityEngine;

public class stop_btn_no : xUIButton
{
	void onClick()
	{
		stop_main.state = stop_State._out;
	}
}
