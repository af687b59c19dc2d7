/*
 * Abstract MonoBehaviour base for actions that subclasses drive through start and stop.
 */
using UnityEngine;

public abstract class xAction : MonoBehaviour
{
	private	xAction_State	state;
	private	float		count;
	
	public abstract	void start();
	public abstract	void stop();
}
