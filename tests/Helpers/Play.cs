using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// The host's steps that the tests share.
public static class Play
{
	// Runs frames until the condition holds (work in the background gets a moment between frames).
	public static void Until(Func<bool> done, int frames = 500)
	{
		for (int i = 0; i < frames && !done(); i++) { Host.Frame(); Thread.Sleep(2); }
		Assert.True(done(), "the condition did not come about");
	}

	public static void Clean()
	{
		Assert.True(Host.Exceptions.Count == 0, string.Join("\n", Host.Log.Where(l => l.StartsWith("Exception"))));
	}
}
