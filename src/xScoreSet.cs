/*
 * Shows one decimal place of a score by choosing which of the ten digit objects in num is placed
 * at y -10.
 */
using UnityEngine;

public class xScoreSet : MonoBehaviour {
	
	private int n;
	public GameObject[] num; 
	private int position = 1;
	private bool bShowZero;
	
	int value = -9999;
	float space = 0;
	
	private bool isAlignLeft;
	
	public void setSpace( float sp )
	{
		space = sp;
	}

	public void setPosition( int pos )
	{
		position = pos;
	}
	
	public void setAlignLeft( bool bLeft )
	{
		isAlignLeft = bLeft;
	}
	
	public void setScore( int score )
	{
		// Returns the previously chosen digit to y 10 first.
		xMaster.setPosY( num[n], 10 );
		if( score.ToString().Length < position ) 
		{
			n = 0;
			if( bShowZero ) xMaster.setPosY( num[n], -10 );
			else xMaster.setPosY( num[n], 0 );
		}
		else 
		{
			// Reads the character at this position counted from the right and subtracts '0', so
			// 352 at position 2 gives 5.
			n = score.ToString().ToCharArray( score.ToString().Length - position,1 )[0] - 48;
			xMaster.setPosY( num[n], -10 );
		}
		value = score;
	}
	
	void Start () {
		for( int i=0; i < 10; i++ ) xMaster.setPosY( num[i], 0 );
	}
}
