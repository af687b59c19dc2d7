/*
 * Opens a web view with margins of 50 on each side that loads a like-button page when the
 * component starts, logging any message the page sends back.
 */
using UnityEngine;

public class DRARIRAWebView : MonoBehaviour
{
	private WebViewObject webViewObject;
	
	//btn
	private string url = "https://www.facebook.com/plugins/like.php?href=https%3A%2F%2Fwww.facebook.com%2Fexamplepage&layout=button&action=like&show_faces=false&share=true&height=35&appId=YOUR_FACEBOOK_APP_ID";

	public void Show()
	{
		Debug.Log( url );
		// Each call builds a new web view object and replaces the reference to the previous one.
		webViewObject = new GameObject ("WebViewObject").AddComponent<WebViewObject> ();
		webViewObject.Init ((msg) => {
			Debug.Log (string.Format ("CallFromJS[{0}]", msg));
		});
		webViewObject.SetMargins (50, 50, 50, 50);
		webViewObject.LoadURL (url);
		webViewObject.SetVisibility (true);
	}

	// Use this for initialization
	void Start ()
	{
		Show ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
