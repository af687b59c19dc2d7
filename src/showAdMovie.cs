/*
 * Shows the free-coin prompt on load; a click plays a ready ad, adds five coins and hides the
 * prompt.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class showAdMovie : MonoBehaviour {
	public GameObject freecoinshow;
	void Awake()
	{
		freecoinshow.SetActive (true);
	}
	void OnMouseUpAsButton()
	{
		// With no ad ready the click does nothing, so the prompt stays visible.
		if (Advertisement.isReady ()) {
			Advertisement.Show ("rewardedVideoZone");
			xStage.addCoin (5);
			freecoinshow.SetActive (false);
		}
	}
}//public class end
