/*
 * Forwards game calls by method name to a static Android Java class that Awake creates and
 * configures, and keeps this object alive across scene loads. Every public static method uses
 * m_kEvvoniaUnity, so Awake must have run first, or the field is still null.
 */
using UnityEngine;

public class EvvoniaManager : MonoBehaviour 
{
	static AndroidJavaClass m_kEvvoniaUnity;

	// Use this for initialization
	void Awake() {

		//'Log Logcat 로그'보기
		AndroidJNIHelper.debug = true;

		// The Facebook app id, permissions and GCM sender id are set before Initialize is called.
		m_kEvvoniaUnity = new AndroidJavaClass("com.dramerio.unity.EvvoniaUnity");
		m_kEvvoniaUnity.CallStatic("SetFBAppId", "YOUR_FACEBOOK_APP_ID");
		m_kEvvoniaUnity.CallStatic("SetPermissions", "public_profile, email");
		m_kEvvoniaUnity.CallStatic("SetGCMAppId", "YOUR_GCM_SENDER_ID");
		m_kEvvoniaUnity.CallStatic("Initialize");
		
		DontDestroyOnLoad(gameObject);
	}
	
	void OnDestroy()
	{

	}
	
	
	void Start()
	{
	}
	public static void FBLogin()
	{
		m_kEvvoniaUnity.CallStatic("Login");
	}
	
	public static void FBLogout()
	{
		m_kEvvoniaUnity.CallStatic("Logout");
	}
	
	public static void EvvoniaLogin()
	{
		m_kEvvoniaUnity.CallStatic("Access");
	}


	public static void SetScore(int score)
	{
		// Sent as a decimal string, so 1200 becomes "1200".
		string strRecord = string.Empty + score;
		m_kEvvoniaUnity.CallStatic("SetScore", strRecord);
		
	}
	public static void GetScore()
	{
		m_kEvvoniaUnity.CallStatic("GetScore");
	
	}
	
	public static void SetAchievement()
	{
		
		m_kEvvoniaUnity.CallStatic("SetAchievement", "1", "1");
	}
	public static void GetAchievement()
	{
		m_kEvvoniaUnity.CallStatic("GetAchievement");
	}
	
	public static void FBFeed()
	{
		m_kEvvoniaUnity.CallStatic("FBFeedDialog", string.Empty);
	}
	
	protected static void AndroidLog(string strLog)
	{
	}


	
}
