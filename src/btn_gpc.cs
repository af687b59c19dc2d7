/*
 * On click, signs in through DRARIRAGoogle when not yet authenticated and then refreshes
 * achievements. A loading indicator is started before sign-in, and this code stops it only when
 * sign-in fails.
 */
using UnityEngine;

public class btn_gpc : xUIButton
{
	public static btn_gpc me = null;
	
    void Start ()
    {
		me = this;
    }
    
    void onClick()
    {
		Debug.Log("11111111111");
	
		if (DRARIRAGoogle.Instance.Authenticated == false)
		{
			DRARIRAUtil.StartIndicator();
			DRARIRAGoogle.Instance.Authenticate((_success) =>
			{
				if (_success) DRARIRAGoogle.Instance.RefreshAchievement();
				else DRARIRAUtil.StopIndicator();
			});
		}
		else
		{
			DRARIRAGoogle.Instance.RefreshAchievement();
		}
	}
}
