/*
 * Static debug logger whose i method prefixes a message with the caller's object name, padded to
 * line up in columns. Names in the hidden list are not logged.
 */
using UnityEngine;


public class xLog
{
	public static bool bDebugMode = true;
	public static bool bDebugOnlyFileName = false;
	public static string	strDebugPrefix = null;
	public static string[]	strTemp = null;
	public static bool		bTab = true;
	public static int  tap_size = 0;
	
	private static string[] strHiddenList = {
		"Barr_smash1111",
	};		//. 특정 파일은 로그에서 제외하고 싶은 경우
	
	public static void ii(string str) {
		if( bDebugMode) {
			Debug.Log(str);
		}
	}
	
	public static void i(Object _this_,string str) {
		if( bDebugMode) {
			if( _this_ != null) {
				strDebugPrefix = _this_.ToString();
				if( bDebugOnlyFileName) {
					strTemp = strDebugPrefix.Split(new char[]{'('});
					// Keeps the text after the last '(' up to the next ')', so "Player (Bird)"
					// becomes "Bird".
					strDebugPrefix = (strTemp[strTemp.Length - 1]).Split(new char[]{')'})[0];
				}
				for( int i = 0; i < strHiddenList.Length; i++) {
					if( strDebugPrefix.ToString().CompareTo(strHiddenList[i]) == 0) {
						return;
					}
				}
				
				if(bTab) {
					strDebugPrefix += ".cs";
					// Padding aims for 22 characters including ".cs": "Bird.cs" gets 15 spaces,
					// and names under 16 characters also get a tab.
					tap_size = 22-(strDebugPrefix.Length);
					if (tap_size > 0) {
						for(int i=0; i< tap_size; i++) {
							strDebugPrefix += " ";
						}
					}
					if( tap_size > 6) {
						strDebugPrefix += "\t";
					}
					strDebugPrefix = "■ " + strDebugPrefix;
				}
				str = strDebugPrefix + "\t\t\t■\t\t\t" + str;
			}
			
			Debug.Log(str);
		}	
	}
}
