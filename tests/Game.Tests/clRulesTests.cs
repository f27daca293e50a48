using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class clRulesTests : clTestScene
{
	readonly ITestOutputHelper o;
	public clRulesTests(ITestOutputHelper a) { o = a; }

	[Fact]
	public void Explore()
	{
		clPlayer p = mStartGame();
		o.WriteLine(p.mScreen());
		clGameRefs.pProfileManager.mSetTutorial(false);
		o.WriteLine(p.mTap("Play").ToString());
		p.mWait(120);
		o.WriteLine(p.mScreen());
		p.mWait(600);
		o.WriteLine(p.mScreen());
		o.WriteLine(string.Join("\n", pLog));
		o.WriteLine(string.Join("\n", EngineHost.Errors));
	}
}
