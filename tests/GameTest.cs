using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Base of every test: a clean world, quiet logs, the game's statics as at a fresh start and a fresh bridge stand-in.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Host.Quiet = true;
		// The scripts' statics outlive scenes, as in the engine.
		foreach (Type t in typeof(GameManager).Assembly.GetTypes())
			if (!t.IsGenericTypeDefinition)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		ExternalInterfaceHandler.Instance = new ExternalInterfaceHandler();
	}

	protected static GameManager.eGameStatus Status() { return GameManager.instance._gameCurrentStatus; }

	// Steps frames until done, for at most that many seconds.
	protected static void Until(Func<bool> done, float seconds = 3f)
	{
		for (float t = 0; !done() && t < seconds; t += 1f / 60f) Host.Step();
		Assert.True(done());
	}
}
