/*
 * Shows a rewarded video when one is ready and adds SHOW_COIN_UNITYADS coins only if it plays to
 * the end. The shop closes straight away. BuyResult and GoPurchase handle a purchase result: on
 * success they close the shop, open the completion popup, add 10 coins and redraw the coin
 * counter.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class shop_btn_1 : xUIButton {
	System.DateTime endTime;

	void onClick(){
		if(Advertisement.isReady()) {
			Advertisement.Show("rewardedVideoZone", new ShowOptions {
				resultCallback = result => {
					if(result == ShowResult.Finished){
						xStage.addCoin(xData.SHOW_COIN_UNITYADS);
					}
				}
			});
			// The shop closes only when a video was ready.
			shop_main.state = shop_State._out;
			Prime31.AdMobAndroid.hideBanner(false);
		}
		xMusic.me.PlaySound(mode_main.me.s_button);
	}

	void BuyResult(bool _b){
		if(_b){
			StartCoroutine(GoPurchase());
		}
	}

	IEnumerator GoPurchase(){
		bool bOK = true;
		if(bOK){
			shop_main.counter = 0;
			shop_main.state = shop_State._out;
			Instantiate(Resources.Load("_prefabs/_ui/UI_popup_purchase_complete"));
			// UI_popup_purchase_complete
			complete_main.state = complete_State._in;
			xStage.addCoin(10,false);
			// This redraws the coin counter object, found by name, with the new total.
			GameObject.Find("xScore_coin").GetComponent<xScore>().setScore(xStage.coin);
		}
		yield return null;
	}
}
