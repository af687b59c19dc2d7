/*
 * Requests the purchase of the third product, with BuyResult as the callback. A false result does
 * nothing. On success the shop closes, the completion popup appears, isAdHide is stored as 1, 70
 * coins are added and the coin counter is redrawn.
 */
using UnityEngine;
using System.Collections;

public class shop_btn_3 : xUIButton {
	public GameObject vip;
	
	// Use this for initialization
	void Start () {
	}

	void onClick(){
		
		xMaster.Log("■인앱■ onClick - SHOP_COIN3");
		DRARIRAInapp.Instance.PurchaseProduct(DRARIRAInapp.PIDS[2], BuyResult);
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
			// The popup is created first, and then its shared state is set to slide in.
			Instantiate(Resources.Load("_prefabs/_ui/UI_popup_purchase_complete"));
			// UI_popup_purchase_complete
			complete_main.state = complete_State._in;

			PlayerPrefs.SetInt("isAdHide", 1);

			xStage.addCoin(70,false);
			GameObject.Find("xScore_coin").GetComponent<xScore>().setScore(xStage.coin);
		}
		yield return null;
	}
}
