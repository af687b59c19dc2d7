/*
 * Wraps Google Play Games behind one persistent instance: sign-in, achievements, the endless-mode
 * leaderboard and a cloud save of the coin total. Achievement progress is counted on the device
 * (one PlayerPrefs counter per ACH_TYPE, "ach_" + type name) whether or not the player is signed
 * in, and RefreshAchievement reports every counter before showing the achievements screen.
 */
using UnityEngine;
using System;
using GooglePlayGames;

public class DRARIRAGoogle : MonoBehaviour
{
	//. in ACH_TYPE order
	public static string[] ACH_IDS = new string[] {
		"YOUR_ACHIEVEMENT_ID_DEAD_COUNT",
		"YOUR_ACHIEVEMENT_ID_FLAP_COUNT",
		"YOUR_ACHIEVEMENT_ID_UNLOCK_CP_COUNT",
		"YOUR_ACHIEVEMENT_ID_CHAPTER_CLEAR",
		"YOUR_ACHIEVEMENT_ID_STAR3_CLEAR_COUNT",
		"YOUR_ACHIEVEMENT_ID_PERFECT_CLEAR_COUNT",
		"YOUR_ACHIEVEMENT_ID_COIN_COUNT",
		"YOUR_ACHIEVEMENT_ID_PLAY_TIME",
	};
	public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID_ENDLESS";
	public const int CLOUD_SLOT = 0;

	private static bool mIsAuthenticating = false;

	//. true from a leaderboard request until the score is posted
	public bool mRefreshing = false;

	private static DRARIRAGoogle mInst = null;
	public static DRARIRAGoogle Instance
	{
		get
		{
			// AddComponent runs Awake at once, which sets mInst.
			if( mInst == null )
			{
				GameObject	go = new GameObject("DRARIRAGoogle");
				go.transform.position = Vector3.zero;
				go.AddComponent<DRARIRAGoogle>();
			}
			return mInst;
		}
	}

	void Awake()
	{
		mInst = this;
		mIsAuthenticating = false;

		DontDestroyOnLoad(this);
	}

	public bool Authenticated
	{
		get { return PlayGamesPlatform.IsAuthenticated; }
	}

	public bool Authenticating
	{
		get { return mIsAuthenticating; }
	}

	public void Authenticate(Action<bool> callback)
	{
		mIsAuthenticating = true;
		PlayGamesPlatform.Authenticate((bool _success) => {
			mIsAuthenticating = false;
			if( callback != null ) callback(_success);
		});
	}

	public void SignOut()
	{
		mIsAuthenticating = false;
		PlayGamesPlatform.SignOut();
	}

	//. reports every counter, then shows the achievements screen
	public void RefreshAchievement()
	{
		if( Authenticated )
		{
			foreach( ACH_TYPE type in Enum.GetValues(typeof(ACH_TYPE)) )
			{
				PlayGamesPlatform.ReportProgress(ACH_IDS[(int)type], Get_Achievement(type), null);
			}
			PlayGamesPlatform.ShowAchievementsUI();
		}
		DRARIRAUtil.StopIndicator();
	}

	//. posts the best endless score of every bird slot, then shows the board
	public void PostToLeaderboard()
	{
		if( Authenticated == false )
		{
			mRefreshing = false;
			DRARIRAUtil.StopIndicator();
			return;
		}

		int best = 0;
		for( int i = 0; i < 5; i++ )
		{
			best = Math.Max(best, xStage.getBirdScoreBest(i));
		}

		PlayGamesPlatform.ReportScore(best, LEADERBOARD_ID, (bool _success) => {
			mRefreshing = false;
			DRARIRAUtil.StopIndicator();
			PlayGamesPlatform.ShowLeaderboardUI(LEADERBOARD_ID);
		});
	}

	//. saves the coin total ("coin") in the cloud slot
	public void SaveToCloud()
	{
		if( Authenticated == false )
			return;

		PlayGamesPlatform.SaveToCloud(CLOUD_SLOT, xStage.getCoin().ToString(), null);
	}

	//. ChapterClear keeps the highest chapter cleared (chapter index + 1); every other type adds up
	public static void Add_Achievement(ACH_TYPE type, int value)
	{
		int n = Get_Achievement(type);
		if( type == ACH_TYPE.ChapterClear )
			n = Math.Max(n, value + 1);
		else
			n += value;
		PlayerPrefs.SetInt("ach_" + type, n);
	}

	private static int Get_Achievement(ACH_TYPE type)
	{
		return PlayerPrefs.GetInt("ach_" + type, 0);
	}
}
