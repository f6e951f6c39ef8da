/*
 * Runs Program.Main for level 4 with console output redirected into a StringWriter, restoring the
 * real console in finally even if Main throws, then matches the captured log stage by stage, from
 * layout to the quit save.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : Scene
{
	[Fact]
	public void LevelExampleBuildsWalksTurnsAndQuits()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Program.Main(new[] { "4" }); }
		finally { Console.SetOut(console); }
		string output = log.ToString();
		Assert.Contains("== Layout for level 4", output);
		Assert.Matches("end of level at the far end of Street[AB]", output);
		Assert.Matches("zombie[0-9]+R\\(Clone\\) at \\(1[34][0-9]", output);
		Assert.Contains("NIGHT!!!!", output);
		Assert.Matches("After .* heading 60.0", output);
		Assert.Contains("knob back at (75.0, 245.0)", output);
		Assert.Contains("music playing: Bgm ambient (ambient1)", output);
		Assert.Contains("== Quit: saved Level Index 4", output);
	}
}
