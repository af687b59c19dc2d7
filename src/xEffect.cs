/*
 * MonoBehaviour base for effects, holding a protected state, initially NONE, and a timer.
 */
using UnityEngine;

public abstract class xEffect : MonoBehaviour
{
	protected xEffect_State	state = xEffect_State.NONE;
	protected float	count = 0.0f;
}
