/*
 * Handles a rank-button click with a coroutine that waits for the end of the frame and
 * authenticates with DRARIRAGoogle if needed. It then sets mRefreshing and calls
 * PostToLeaderboard. The busy indicator started before authenticating is stopped here only on
 * failure.
 */
using UnityEngine;
using System.Collections;

public class unlimit_btn_rank : xUIButton {

	void onClick(){
		StartCoroutine( GoGoogleGameCenter() );
	}
	 
	private IEnumerator GoGoogleGameCenter() {
		yield return new WaitForEndOfFrame();
	
		if (!DRARIRAGoogle.Instance.Authenticated) {
	        // authenticate to the service
	        DRARIRAUtil.StartIndicator();
	        DRARIRAGoogle.Instance.Authenticate((bool _success) => {
				if (_success) {
					DRARIRAGoogle.Instance.mRefreshing = true;
	    	        DRARIRAGoogle.Instance.PostToLeaderboard();
	        	} else { // fail
					DRARIRAUtil.StopIndicator();
				}
    		});
		} else {
			DRARIRAGoogle.Instance.mRefreshing = true;
	        DRARIRAGoogle.Instance.PostToLeaderboard();
		}
    }

}
