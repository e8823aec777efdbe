using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test runs the level as the example lays it out, in a folder of its own, with what the stand-ins write captured.
public class LevelTests
{
	Level level;
	StringWriter output = new StringWriter ();

	public LevelTests ()
	{
		Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
		Console.SetOut (output);
		PlayerFire.isPause = false;
	}

	void Run (params string[] commands)
	{
		if (level == null)
			level = new Level ();
		foreach (string command in commands)
			level.Command (command);
	}

	[Fact]
	public void LevelStartsAndDrawsItsHud ()
	{
		Run ("wait 0.1");
		Assert.Equal (1000, PlayerProperties.playerHealth);
		Assert.Contains ("texture (101, 48, 129 x -12) clockFG", GUI.screen);
		Assert.Contains ("label (58, 154, 120 x 120) \"8 / ∞\" rounds", GUI.screen);
	}
}
