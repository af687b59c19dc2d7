/*
 * Builds a row of digit objects that together show one number. Start creates number_count digit
 * sets from a Resources prefab, gives each a place (1 for ones), and lays them out leftward from
 * this object. After a short delay setScore shows default_value. setScore shifts the row for
 * alignment and then passes the value to every digit.
 */
using UnityEngine;
using System.Collections;

public class xScore : MonoBehaviour {
	
	public int ScoreSetIndex;
	public int number_count = 10;
	public float number_space = 0.3f;
	
	public int default_value = 0;
	
	public bool isAlignCenter;
	public bool isAlignLeft;
	
	GameObject[] score;
	
	int prev_len = 0;
	int now_len = 0;
	
	const string loadScore = "_prefabs/_ui_score/source/";
	
	public GameObject makeScoreSet()
	{
		GameObject res = null;
		// Indexes of 1 and below share xNumSet1.
		if( ScoreSetIndex <= 1 ) res = Resources.Load(loadScore+"xNumSet1") as GameObject;
		else res = Resources.Load(loadScore+"xNumSet"+ScoreSetIndex) as GameObject;
		if( res != null ) return Instantiate(res) as GameObject;
		return null;
	}
	
	void Start () {
		Vector3 base_pos = transform.position;
		score = new GameObject[number_count];
		for( int i=0; i< number_count; i++ ) 
		{
			score[i] = makeScoreSet();
			score[i].GetComponent<xScoreSet>().setPosition(i+1);
			score[i].GetComponent<xScoreSet>().setSpace( number_space*i );
			xMaster.SetPos( score[i], base_pos.x - number_space*i, base_pos.y+10, base_pos.z );
			score[i].transform.parent = transform;
		}
		StartCoroutine( setZero() ); // 배열 체크를 위한 delay 1 프레임해줌
	}
	
	IEnumerator setZero()
	{
		yield return new WaitForSeconds(0.01f);
		setScore( default_value );
	}
	
	public void setScore( int score_value )
	{
		// Digits grow leftward, so when the number gains a digit the row moves right. For example,
		// going from 99 to 100 shifts it by number_space, or by half of that when centered.
		if( isAlignCenter ) 
		{
			prev_len = now_len;
			now_len = score_value.ToString().Length-1;
			xMaster.Move( gameObject, (now_len-prev_len)*number_space/2f, 0,0 ); 
		}
		else if( isAlignLeft ) 
		{
			prev_len = now_len;
			now_len = score_value.ToString().Length-1;
			xMaster.Move( gameObject, (now_len-prev_len)*number_space, 0,0 ); 
		}
		if( score != null )
		{
			for( int i=0; i< number_count; i++ ) 
			{
				if( score[i] != null && score[i].GetComponent<xScoreSet>() != null )
					score[i].GetComponent<xScoreSet>().setScore( score_value );
			}
		}
	}
}
