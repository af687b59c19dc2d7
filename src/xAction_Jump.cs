/*
 * An xAction subclass whose start and stop overrides are empty.
 */
using UnityEngine;

public class xAction_Jump : xAction
{
	public override void start ()	{}
	public override void stop()	{}
}
