/*
 * Maps a progress value to a point between min and max, either linearly or along one of four
 * sine-shaped curves chosen by an integer type. RangePerTension blends the linear and curved
 * results.
 */
using UnityEngine;

public class xMath {
	public float min = 0;
	public float max = 0;
	public float current = 0;
	public int type;
	public float tension = 1.0f;

	/// <summary>
	/// Types 1 to 4 are the same sine shifted in phase; any other type treats per as a percent, so
	/// 50 gives 0.5.
	/// </summary>
	public static float RangePerDef(int G_TYPE, float per)
	{
		switch(G_TYPE)
		{
			case 1:
				return Mathf.Sin(per * 1.5f);
			case 2:
				return Mathf.Sin(per * 1.5f + 1.5f);
			case 3:
				return Mathf.Sin(per * 1.5f + 3) + 1;
			case 4:
				return Mathf.Sin(per * 1.5f + 4.5f) + 1;
			default:
				return (per) / 100;
		}
	}

	/// <summary>
	/// The sine branches take per in radians, not percent: with min 0, max 10 and type 1, the
	/// result peaks at 10 when per is about 1.57.
	/// </summary>
	public static float RangePer(float min, float max, int G_TYPE, float per)
	{
		switch(G_TYPE)
		{
			case 1:
				return min + (max - min) * Mathf.Sin(per * 1);
			case 2:
				return min + (max - min) * Mathf.Sin(per * 1 + 1.5f);
			case 3:
				return min + (max - min) * (Mathf.Sin(per * 1 + 3) + 1);
			case 4:
				return min + (max - min) * (Mathf.Sin(per * 1 + 4.5f) + 1);
			default:
				return min + (max - min) * ((per)/100);
		}
	}

	public static float RangePerTension(float min, float max, int G_TYPE, float per, float tension)
	{
		// sqr treats per as a fraction from 0 to 1, unlike RangePer's default. Tension from 0 to 1
		// blends from linear toward the curve, and from 1 to 2 from the curve toward max. With min
		// 0, max 10, per 0.5 and type 1, sqr is 5 and sqr2 about 6.82, so tension 0.5 gives about
		// 5.91 and 1.5 about 8.41.
		float sqr  = min + (max - min) * per;
		float sqr2 = 0;
		
		switch(G_TYPE)
		{
			case 1:
				sqr2 = min + (max - min) * Mathf.Sin(per * 1.5f);
				break;
			case 2:
				sqr2 = min + (max - min) * Mathf.Sin(per * 1.5f + 1.5f);
				break;
			case 3:
				sqr2 = min + (max - min) * (Mathf.Sin(per * 1.5f + 3) + 1);
				break;
			case 4:
				sqr2 = min + (max - min) * (Mathf.Sin(per * 1.5f + 4.5f) + 1);
				break;
			default:
				return sqr;
		}

		if(tension > 2){
			tension = 2;
		}

		if(tension <= 0){
			return sqr;
		}
		if(tension <= 1){
			return sqr + (sqr2 - sqr) * tension;
		}

		return sqr2 + (max - sqr2) * (tension - 1);
	}
};
