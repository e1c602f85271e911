using System;
using System.IO;
using Xunit;

public class PaidBillingTests
{
	/// <summary>Runs the start in this process with the billing stand-in switched to paid, which only a test may do.</summary>
	[Fact]
	public void PaidBillingUnlocksTheGeneralAndGrantsSkillBooksAndLongFlies()
	{
		using (GameRun run = new GameRun())
		{
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", run.DataPath);
			Environment.SetEnvironmentVariable("WWW_HOSTS", "203.0.113.10=127.0.0.1:9,www.baidu.com=127.0.0.1:9");
			UnityEngine.AndroidJavaObject.paid = true;
			TextReader input = Console.In;
			TextWriter output = Console.Out;
			StringWriter shown = new StringWriter();
			try
			{
				Console.SetIn(new StringReader(string.Join("\n", "wait 2", "click UIRoot Main_joinCallback", "click UIRoot/generalMenu01 Role3", "wait 0.1",
					"click UIRoot/generalMenu01 SkillButtonCallback", "wait 0.1", "show UIRoot", "click UIRoot JoinMenu_propCallback", "wait 1",
					"click UIRoot PropMenu_skillBuyCallback", "click UIRoot PropMenu_longFlyBuyCallback", "wait 0.1")));
				Console.SetOut(shown);
				// The game's assembly is reached through AndroidJavaObject's type and run with
				// empty args; it reads the joined lines from Console.In.
				typeof(UnityEngine.AndroidJavaObject).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			}
			finally
			{
				// These are restored in finally, so a failed run still leaves the console and the
				// unpaid flag as the other tests expect.
				Console.SetIn(input);
				Console.SetOut(output);
				UnityEngine.AndroidJavaObject.paid = false;
			}
			Assert.Equal("True", run.Saved("zhaoyun"));
			Assert.Equal("zhaoyun", run.Saved("currentRole"));
			Assert.NotNull(GameRun.Shown(shown.ToString(), "UIRoot/showRole"));
			// The paid purchases leave 13 skill books and 5 long flies saved.
			Assert.Equal("13", run.Saved("skillBook"));
			Assert.Equal("5", run.Saved("longFly"));
		}
	}
}
