/*
 * Drives Level through its text commands and checks the screen lines, objects, prefs and console
 * output that follow. Each test works in a new temp folder, which makes PlayerPrefs reread its
 * file, and Count searches all Console output so far. The constructor resets statics that outlive
 * a test, and Run builds the level on first use, so a test can write PlayerPrefs.txt beforehand.
 * Parallel runs are off because Console, the working folder and the engine's statics are
 * process-wide.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test runs the level as the example lays it out and plays it, in a folder of its own,
// with what the stand-ins write captured.
public class LevelTests
{
	Level level;
	StringWriter output = new StringWriter ();

	public LevelTests ()
	{
		Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
		Console.SetOut (output);
		PlayerFire.isPause = false;
		AudioListener.volume = 1;
	}

	void Run (params string[] commands)
	{
		if (level == null)
			level = new Level ();
		foreach (string command in commands)
			level.Command (command);
	}

	int Count (string text)
	{
		// Gives a running total over all output so far; the text is matched literally.
		return Regex.Matches (output.ToString (), Regex.Escape (text)).Count;
	}

	/// <summary>
	/// Repeats wait, aim and fire until the collider is disabled, at most 30 shots; 0.6 s outlasts
	/// the 0.5 s that any animation plays.
	/// </summary>
	void Kill (string zombie)
	{
		Run ();
		Collider collider = GameObject.Find (zombie).GetComponent<CapsuleCollider> ();
		for (int shots = 0; shots < 30 && collider.enabled; shots++)
			Run ("wait 0.6", "look " + zombie, "tap 730 390");
	}

	void ClearWaves ()
	{
		Run ();
		for (int wave = 0; wave < 20; wave++) {
			foreach (Component zombie in level.fire.zombieCollection [wave].GetComponentsInChildren (typeof(CapsuleCollider)))
				Kill (zombie.gameObject.name);
			// 23.2 s after a wave's last kill is the first step at which
			// NextWaveComes21SecondsAfterTheCheckpointOnceTheWaveIsClear sees the next wave
			// active.
			Run ("wait 23.2");
		}
	}

	[Fact]
	public void LevelStartLoadsPlayerPrefsAndSizes ()
	{
		// SoundOn is absent here and reads "True" once the level has started.
		File.WriteAllText ("PlayerPrefs.txt", "bestScore=30\n");
		Run ("wait 0.1");
		Assert.Equal (1000, PlayerProperties.playerHealth);
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (16, level.fire.guiSkin.customStyles [0].fontSize);
		Assert.Contains ("label (14, 101, 96 x 96) \"Best    : 30\" score", GUI.screen);
		Assert.Contains ("texture (81, 31, 159 x 20) clockBG", GUI.screen);
	}

	[Fact]
	public void SoundOffMutesTheLevelAndItsAmbientSounds ()
	{
		File.WriteAllText ("PlayerPrefs.txt", "SoundOn=False\n");
		// wait 21 runs 630 frames with no ambient sound; then a pause and a resume at (100, 230)
		// come before one shot at volume 0.
		Run ("wait 21");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Count ("sound birdsAudio") + Count ("sound crowAudio") + Count ("sound windCrossing"));
		Run ("key Escape", "tap 100 230", "tap 730 390");
		Assert.Equal (1, Count ("sound TTFireSound at volume 0"));
	}

	[Fact]
	public void AmbientSoundsPlayOnTheirSchedule ()
	{
		// Times are cumulative: nothing by 0.9 s, two bird sounds and one wind by 16.1 s, then a
		// second wind and the first crow by 20.1 s.
		Run ("wait 0.9");
		Assert.Equal (0, Count ("sound birdsAudio"));
		Run ("wait 15.2");
		Assert.Equal (2, Count ("sound birdsAudio at volume 1"));
		Assert.Equal (1, Count ("sound windCrossing"));
		Assert.Equal (0, Count ("sound crowAudio"));
		Run ("wait 4");
		Assert.Equal (2, Count ("sound windCrossing"));
		Assert.Equal (1, Count ("sound crowAudio"));
	}

	[Fact]
	public void HudShowsScoreHealthGunAndButtons ()
	{
		Run ("wait 0.1");
		// One frame's whole screen in draw order; tap 730 390 lands inside texFire (686, 336, 104
		// x 104).
		Assert.Equal (new[] {
			"label (14, 77, 96 x 96) \"Score : 0\" score",
			"label (14, 101, 96 x 96) \"Best    : 0\" score",
			"texture (383, 221, 32 x 32) targetPointer",
			"texture (101, 48, 129 x -12) clockFG",
			"texture (81, 31, 159 x 20) clockBG",
			"label (14, 130, 110 x 56) texDifGun icon",
			"label (58, 154, 120 x 120) \"8 / ∞\" rounds",
			"texture (686, 336, 104 x 104) texFire",
			"button (16, 19, 52 x 52) texPause icon"
		}, GUI.screen);
		Assert.True (level.fire.fpcScript.enabled && level.fire.JoystickBG.activeSelf && level.fire.touchPad.activeSelf);
		Run ("tap 730 390");
		Assert.Contains ("texture (681, 331, 113 x 113) texFire", GUI.screen);
	}

	[Fact]
	public void FiringUsesARoundAndReloadsAtNone ()
	{
		Run ("wait 0.1", "tap 730 390");
		Assert.Equal (1, Count ("GunTT plays TTFire"));
		Assert.Equal (1, Count ("sound TTFireSound"));
		// The ray from (0, 1, 0) along +z meets zombie0a's radius-0.5 sphere around (0, 1, 8) at z
		// = 8 − 0.5 = 7.5.
		Assert.Equal (1, Count ("bloodEffect(Clone) appears at (0.0, 1.0, 7.5)"));
		Run ("wait 0.1");
		Assert.Contains ("label (58, 154, 120 x 120) \"7 / ∞\" rounds", GUI.screen);
		// After shots 2 to 8, 0.6 s apart, one reload has played and the burst is 8 again.
		for (int shot = 2; shot <= 8; shot++)
			Run ("wait 0.6", "tap 730 390");
		Assert.Equal (1, Count ("GunTT plays TTReload"));
		Assert.Equal (8, level.fire.DplayerGunBurst);
	}

	[Fact]
	public void NoShotOutsideTheFireButtonOrWhileTheGunFires ()
	{
		// 600 390 misses texFire to the left and 730 300 above it; the last two taps come 1 and 14
		// frames (0.47 s) after the shot, inside TTFire's 0.5 s.
		Run ("wait 0.1", "tap 600 390", "tap 730 300", "tap 730 390", "tap 730 390", "wait 0.4", "tap 730 390");
		Assert.Equal (1, Count ("GunTT plays TTFire"));
		Assert.Equal (7, level.fire.DplayerGunBurst);
	}

	[Fact]
	public void ShotsHitByTag ()
	{
		// Metal's effect outlives 0.9 s; Concrete's is gone 0.8 s after its hit.
		Run ("wait 0.1", "look Metal", "tap 730 390");
		Assert.Equal (1, Count ("metalEffect(Clone) appears"));
		Assert.Equal (1, Count ("sound metalSound"));
		Run ("wait 0.9");
		Assert.Equal (0, Count ("metalEffect(Clone) destroyed"));
		Run ("wait 0.2", "look Concrete", "tap 730 390", "wait 0.6");
		Assert.Equal (1, Count ("metalEffect(Clone) destroyed"));
		Assert.Equal (0, Count ("concreteEffect(Clone) destroyed"));
		Run ("wait 0.2");
		Assert.Equal (1, Count ("concreteEffect(Clone) destroyed"));
		Assert.Equal (1, Count ("sound concreteSound"));
		Run ("look Dirt", "tap 730 390", "wait 1.1");
		Assert.Equal (1, Count ("dirtEffect(Clone) destroyed"));
		Run ("health 500", "look Health", "tap 730 390", "wait 0.6");
		Assert.Equal (999.9999f, PlayerProperties.playerHealth);
		Assert.Null (GameObject.Find ("Health"));
		// Untagged target: its hit writes "Untagged" and adds just one more appears or sound line.
		new GameObject ("Crate").AddComponent<CapsuleCollider> ().transform.position = new Vector3 (0, 1, -5);
		int effectsAndSounds = Count ("appears") + Count ("sound ");
		Run ("look Crate", "tap 730 390", "wait 0.6");
		Assert.Equal (1, Count ("Untagged"));
		Assert.Equal (effectsAndSounds + 1, Count ("appears") + Count ("sound "));
		Run ("look zombie0a", "tap 730 390");
		Assert.Equal (1, Count ("bloodEffect(Clone) appears"));
		Assert.Equal (48, level.fire.zombiePowers [GameObject.Find ("zombie0a").GetComponent<CapsuleCollider> ()]);
	}

	[Fact]
	public void ZombieDiesWhenItsPowerRunsOutAndItsWaveCountsItUntilDestroyed ()
	{
		Run ();
		GameObject zombie = GameObject.Find ("zombie0a");
		// 24 shots leave zombie0a standing; the 25th disables its collider.
		for (int shot = 1; shot <= 24; shot++)
			Run ("tap 730 390", "wait 0.6");
		Assert.True (zombie.GetComponent<CapsuleCollider> ().enabled);
		Run ("tap 730 390");
		Assert.False (zombie.GetComponent<CapsuleCollider> ().enabled);
		Assert.Equal (1, Count ("zombie0a plays fallBack") + Count ("zombie0a plays fallToFace"));
		// 126 = 2 + 4 + 8 + 16 + 32 + 64, all six freeze flags.
		Assert.Equal ((RigidbodyConstraints)126, zombie.GetComponent<Rigidbody> ().constraints);
		Assert.Equal (4, level.fire.zombiePower);
		// The score shows 10 by 1.9 s, but texNextLevel waits for the destroy, which is done by
		// 2.1 s.
		Run ("wait 1.9");
		Assert.Contains ("label (14, 77, 96 x 96) \"Score : 10\" score", GUI.screen);
		Assert.DoesNotContain ("texture (288, 24, 240 x 48) texNextLevel", GUI.screen);
		Run ("wait 0.2");
		Assert.Equal (1, Count ("zombie0a destroyed"));
		Assert.Contains ("texture (288, 24, 240 x 48) texNextLevel", GUI.screen);
	}

	[Fact]
	public void NextWaveComes21SecondsAfterTheCheckpointOnceTheWaveIsClear ()
	{
		Kill ("zombie0a");
		// Wave 1 is still hidden 22.8 s after the kill and is shown by 23.2 s.
		Run ("wait 2.1", "wait 20.7");
		Assert.False (level.fire.zombieCollection [1].activeSelf);
		Run ("wait 0.4");
		Assert.True (level.fire.zombieCollection [1].activeSelf);
		Run ("look zombie1a", "tap 730 390", "wait 0.6", "look zombie1b", "tap 730 390", "wait 0.6");
		Assert.True (GameObject.Find ("zombie1a").GetComponent<CapsuleCollider> ().enabled);
		Assert.True (GameObject.Find ("zombie1b").GetComponent<CapsuleCollider> ().enabled);
		// Wave 2 waits for both wave 1 zombies, not only zombie1a.
		Run ("look zombie1a", "tap 730 390", "wait 23.2");
		Assert.False (level.fire.zombieCollection [2].activeSelf);
		Kill ("zombie1b");
		Run ("wait 23.2");
		Assert.True (level.fire.zombieCollection [2].activeSelf);
		Assert.Equal (2, level.fire.zombieCollectionActive);
	}

	[Fact]
	public void LevelEndOffersNextAndMenu ()
	{
		ClearWaves ();
		Assert.Contains ("button (160, 192, 192 x 77) \"\" restart", GUI.screen);
		// (240, 230) lies inside restart (160, 192, 192 x 77); the reload sets the active wave
		// back to 0.
		Run ("tap 240 230");
		Assert.Equal (1, Count ("load level 1\nad requested"));
		Assert.Equal (0, level.fire.zombieCollectionActive);
		ClearWaves ();
		Run ("tap 500 230");
		Assert.Equal (1, Count ("load level 0\nad requested\njava com.unity3d.player.UnityPlayer.currentActivity.hideInMobi ()"));
		Assert.True (level.stopped);
	}

	[Fact]
	public void PauseOffersResumeRestartAndMenu ()
	{
		// (40, 40) lies inside the pause button (16, 19, 52 x 52).
		Run ("wait 0.1", "tap 40 40");
		Assert.True (PlayerFire.isPause);
		Assert.Equal (0, AudioListener.volume);
		Run ("wait 0.1");
		Assert.Contains ("texture (200, 96, 400 x 96) game pause", GUI.screen);
		Assert.False (level.fire.fpcScript.enabled || level.fire.JoystickBG.activeSelf || level.fire.touchPad.activeSelf);
		Run ("tap 100 230");
		Assert.False (PlayerFire.isPause);
		Assert.Equal (1, AudioListener.volume);
		Run ("key Escape", "tap 350 230");
		Assert.Equal (1, Count ("Restart\nload level 1\nad requested"));
		Assert.False (PlayerFire.isPause);
		Run ("key Escape", "tap 600 230");
		Assert.Equal (1, Count ("load level 0\nad requested"));
		Assert.True (level.stopped);
		Assert.Equal (6, Count ("sound buttonClick"));
	}

	[Fact]
	public void PauseStopsAmbientSoundsAndWaves ()
	{
		Kill ("zombie0a");
		Run ("wait 2.1", "key Escape");
		int birds = Count ("sound birdsAudio");
		// 25 s paused is more than the 23.2 s a wave needs, yet wave 1 and the birds wait for the
		// resume.
		Run ("wait 25");
		Assert.Equal (birds, Count ("sound birdsAudio"));
		Assert.False (level.fire.zombieCollection [1].activeSelf);
		Run ("tap 100 230", "wait 0.1");
		Assert.True (level.fire.zombieCollection [1].activeSelf);
		Assert.Equal (birds + 1, Count ("sound birdsAudio"));
	}

	[Fact]
	public void GameOverKeepsOrSavesTheBestAndOffersRestartAndMenu ()
	{
		File.WriteAllText ("PlayerPrefs.txt", "bestScore=30\n");
		Kill ("zombie0a");
		int wind = Count ("sound windCrossing");
		// The wind stops at health 0, and a score of 10 leaves the best of 30.
		Run ("health 0", "wait 10");
		Assert.Equal (wind, Count ("sound windCrossing"));
		Assert.Contains ("texture (200, 96, 400 x 96) game over", GUI.screen);
		Assert.False (level.fire.fpcScript.enabled || level.fire.JoystickBG.activeSelf || level.fire.touchPad.activeSelf);
		Assert.Equal (30, PlayerPrefs.GetInt ("bestScore"));
		// With the best lowered to 5, the next game over writes 10 to the file.
		PlayerPrefs.SetInt ("bestScore", 5);
		Run ("tap 240 230");
		Assert.Equal (1, Count ("load level 1\nad requested"));
		Kill ("zombie0a");
		Run ("health 0", "wait 0.1");
		Assert.Contains ("bestScore=10", File.ReadAllText ("PlayerPrefs.txt"));
		Run ("tap 500 230");
		Assert.Equal (1, Count ("load level 0\nad requested\njava com.unity3d.player.UnityPlayer.currentActivity.hideInMobi ()"));
		Assert.True (level.stopped);
	}
}
