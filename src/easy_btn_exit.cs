/*
 * Flips the easy-mode popup through easy_main.setShowFlip.
 */
using UnityEngine;


public class easy_btn_exit : xUIButton
{
	void onClick() {
		easy_main.setShowFlip();
	}

}
