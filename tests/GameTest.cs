using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Base of every test: a clean world, quiet logs and a fresh bridge stand-in.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Host.Quiet = true;
		ExternalInterfaceHandler.Instance = new ExternalInterfaceHandler();
	}
}
