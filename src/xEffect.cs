using UnityEngine;

public abstract class xEffect : MonoBehaviour
{
	protected E 	state = E.NONE;
	protected float	count = 0.0f;
}
