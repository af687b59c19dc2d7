using UnityEngine;

public class shop_btn_ad : xUIButton {

	/// <summary>
	/// shop_ad sets this to true when the ad panel opens, and nothing here clears it.
	/// </summary>
	public static bool bAvailable = false;

	void onClick(){
		if(!bAvailable){
			return;
		}
		DRARIRATapjoy.Instance.ShowOffers();
		shop_ad.setShowFlip();
	}
}
