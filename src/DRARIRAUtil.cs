/*
 * Shows a background prefab at the main camera's x/y together with the platform's large activity
 * indicator, and StopIndicator hides both. The prefab is loaded once and then reused through the
 * static field.
 */
using UnityEngine;

public class DRARIRAUtil : MonoBehaviour 
{

	static GameObject mBG = null;

	public static void StartIndicator()
	{
		Vector3 pos = Camera.main.transform.position;
		// Setting z to 0 puts the background on the z=0 plane while it follows the camera's x and
		// y.
		pos.z = 0;

		if(mBG == null)
		{
			mBG = (GameObject)GameObject.Instantiate(Resources.Load("ost_res/IndicatorBG"), Vector3.zero, Quaternion.identity);
		}

		mBG.SetActive(true);
		mBG.transform.position = pos;

		// The Windows editor gets only the prefab background, with no Handheld indicator.
		if(Application.platform == RuntimePlatform.WindowsEditor) return;

		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();	
	}

	public static void StopIndicator()
	{
		if(mBG != null)
		{
			mBG.SetActive(false);
		}

		if(Application.platform == RuntimePlatform.WindowsEditor) return;
		Handheld.StopActivityIndicator();	
	}
	
}
