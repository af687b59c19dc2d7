/*
 * Shows the free-coin prompt on load; a click plays a ready ad, adds five coins once it is watched
 * to the end and hides the prompt.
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
			Advertisement.Show ("rewardedVideoZone", new ShowOptions {
				resultCallback = result => {
					if (result == ShowResult.Finished) {
						xStage.addCoin (xData.SHOW_COIN_UNITYADS);
					}
				}
			});
			freecoinshow.SetActive (false);
		}
	}
}//public class end
