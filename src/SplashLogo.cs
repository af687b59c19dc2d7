/*
 * Awake shows the first logo; the Start coroutine then swaps logos, loads the language and changes
 * scene after mDelay.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class SplashLogo : MonoBehaviour {
	[SerializeField] float mDelay = 0.0f;

	[SerializeField] GameObject mGamma;
	[SerializeField] GameObject mNimble;
	void Awake () {
		Prime31.AdMobAndroid.hideBanner (true);

		mGamma.SetActive(true);
		mNimble.SetActive(false);
	}
	
	IEnumerator Start () {
		// Lets the first logo render once before the swap.
		yield return new WaitForEndOfFrame ();
		mGamma.SetActive(false);
		mNimble.SetActive(true);
		xMaster.LoadLanguage();
		DRARIRAInapp.Instance.Init();
		xMaster.AdRequest_Interstitial();
		yield return new WaitForSeconds( mDelay );		
		Application.LoadLevel("Title");
	}
}
