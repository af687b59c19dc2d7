/*
 * Wraps Google in-app billing behind one shared instance. Init starts billing with the license key
 * and registers InitInapp with DRARIRAInappListener. InitInapp turns on signature checks and
 * queries the whole PIDS catalog. A purchase takes two steps: an inventory query for one product
 * ID, then the purchase itself from QueryCallback. The product ID and the caller's callback are
 * carried between the two steps in static fields.
 */
using UnityEngine;
using System;

public class DRARIRAInapp
{
	private const string PUBLIC_KEY =  "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

	//외부 사용
	public DRARIRAInapp()
	{
	}

	public static string[] PIDS = new string[] {
		//코인 3개 : 051_10coin, 052_30coin, 053_70coin
		"051_10coin",
		"052_30coin",
		"053_70coin",
		
		//캐릭터 2개 : 001_character_fugoobird, 002_character_cardinal
		"001_character_fugoobird",
		"002_character_cardinal",
		
		//챕터 9개 : 011_unlock_chapter02, 012_unlock_chapter03, 013_unlock_chapter04, 014_unlock_chapter05, 015_unlock_chapter06, 016_unlock_chapter07, 017_unlock_chapter08, 018_unlock_chapter09, 019_unlock_chapter10
		"011_unlock_chapter02",
		"012_unlock_chapter03",
		"013_unlock_chapter04",
		"014_unlock_chapter05",
		"015_unlock_chapter06",
		"016_unlock_chapter07",
		"017_unlock_chapter08",
		"018_unlock_chapter09",
		"019_unlock_chapter10"
	};

	private static bool mIsInapp = false;
	private static string mPID = String.Empty;
	private static Action<bool> mPurchaseCallback = null;

	private static DRARIRAInapp mInstance = new DRARIRAInapp();
	public static DRARIRAInapp Instance
	{
		get
		{
			// Runs on every access: it finds the listener object by name, creating it or adding a
			// missing listener component, so the component exists before Init or PurchaseProduct
			// sets its callbacks.
			GameObject	objectInApp = GameObject.Find( "DRARIRAInappListener" );
			if( objectInApp == null )
			{
				objectInApp = new GameObject("DRARIRAInappListener");
				objectInApp.transform.position = Vector3.zero;
				objectInApp.AddComponent<DRARIRAInappListener>();
			}
			else if( objectInApp.GetComponent<DRARIRAInappListener>() == null )
			{
				objectInApp.AddComponent<DRARIRAInappListener>();
			}
			return mInstance;
		}
	}

	public void Init()
	{
		mIsInapp = false;

		DRARIRAInappListener.mInitCallback = InitInapp;
		GoogleIAB.init( PUBLIC_KEY );
	}

	private static void InitInapp()
	{
		mIsInapp = true;

		GoogleIAB.enableLogging( false );
		GoogleIAB.setAutoVerifySignatures( true );

		// Clears both listener callbacks so that no earlier purchase flow is attached to this
		// full-catalog query.
		DRARIRAInappListener.mPurchaseCallback = null;
		DRARIRAInappListener.mQueryCallback = null;
		GoogleIAB.queryInventory( PIDS );
	}

	public void PurchaseProduct( string _pid, Action<bool> _callback )
	{
		// Calls are ignored, without invoking _callback, until InitInapp has run. Only one
		// purchase can be pending: a second call before QueryCallback runs replaces mPID and the
		// callback.
		if( mIsInapp == true )
		{
			mPID = _pid;
			mPurchaseCallback = _callback;

			DRARIRAInappListener.mQueryCallback = QueryCallback;
			string[] pids = new string[]{ _pid };
			GoogleIAB.queryInventory( pids );
		}
	}

	private static void QueryCallback()
	{
		DRARIRAInappListener.mPurchaseCallback = mPurchaseCallback;
		GoogleIAB.purchaseProduct( mPID );
	}
}
