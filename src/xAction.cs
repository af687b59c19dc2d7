using UnityEngine;

public abstract class xAction : MonoBehaviour
{
	private	A			state;
	private	float		count;
	
	public abstract	void start();
	public abstract	void stop();
}
