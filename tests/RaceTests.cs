/*
 * Builds the race scene through Program, moves objects with put and speed, runs frames and checks
 * the player, the camera and the rivals. Race resets Host, saves KnockOutLevel 1 and runs one
 * frame, so every script has run Awake and Start before the test's own commands. The exact numbers
 * follow from Program's lanes, the 1 by 3 by 2 boxes and the fixed 0.02 second step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	private static Transform Race(string level)
	{
		Host.Reset();
		// Level 1 keeps all five rivals active; see SavedLevelHidesTheRivals.
		PlayerPrefs.SetInt("KnockOutLevel", 1);
		Program.Load(level);
		Program.Run("frames 1");
		return GameObject.Find("Player").transform;
	}

	[Fact]
	public void RiderSwervesAroundAndBrakesBehindARival()
	{
		Transform player = Race("heavybikeGame");
		// At speed 15 with a rival 1.2 ahead in its lane, the rider is expected to move to x 2 in
		// one frame. From x 3 it is expected at x 1, and with the rival 4 ahead in that lane,
		// speed is expected to drop to 5.
		Program.Run("speed Player 0 0 15");
		Program.Run("put bike1 0 0 1.2");
		Program.Run("frames 1");
		Assert.Equal(2f, player.position.x);
		Program.Run("put Player 3 0 0");
		Program.Run("put bike1 3 0 1.2");
		Program.Run("frames 1");
		Assert.Equal(1f, player.position.x);
		Program.Run("put bike1 1 0 4");
		Program.Run("frames 1");
		Assert.Equal(5f, player.rigidbody.velocity.z);
	}

	[Fact]
	public void RiderKeepsItsLaneWhenCrashedOutsideTheBandsOrSlow()
	{
		Transform player = Race("heavybikeGame");
		// Each case changes one thing from the swerve case: a crash, a lane at x 8, or speed 13
		// instead of 15. In every case the rider is expected to stay where it is.
		player.GetComponent<PlayerControl>().crash = true;
		Program.Run("speed Player 0 0 15");
		Program.Run("put bike1 0 0 1.2");
		Program.Run("frames 1");
		Assert.Equal(Vector3.zero, player.position);
		Assert.Equal(15f, player.rigidbody.velocity.z);
		player.GetComponent<PlayerControl>().crash = false;
		Program.Run("put Player 8 0 0");
		Program.Run("put bike1 8 0 1.2");
		Program.Run("frames 1");
		Assert.Equal(8f, player.position.x);
		Program.Run("put Player 0 0 0");
		Program.Run("put bike1 0 0 1.2");
		Program.Run("speed Player 0 0 13");
		Program.Run("frames 1");
		Assert.Equal(0f, player.position.x);
	}

	[Fact]
	public void CameraTurnsAndBacksOffUntilTheMaskBlocksIt()
	{
		Transform player = Race("heavybikeGame");
		MotorCamera camera = GameObject.Find("Main Camera").GetComponent<MotorCamera>();
		// After 200 frames the camera is expected to face y 180 and sit 5 from a point 3 above the
		// player.
		Program.Run("frames 200");
		Assert.Equal(180f, camera.transform.eulerAngles.y, 1);
		Vector3 eye = player.position + new Vector3(0f, 3f, 0f);
		Assert.Equal(5f, (camera.transform.position - eye).magnitude, 3);
		// A bike in the line of sight is not on mask layer 8 and leaves the distance at 5; the
		// Wall at the same spot is expected to cut it to about 1.143.
		Program.Run("put bike1 0 4 2");
		Program.Run("frames 1");
		Assert.Equal(5f, (camera.transform.position - eye).magnitude, 3);
		Program.Run("put Wall 0 4 2");
		Program.Run("frames 1");
		Assert.Equal(1.143f, (camera.transform.position - eye).magnitude, 3);
		// With timeScale 0.5, deltaTime is 0.01. After 10 frames the distance is expected at 8.5.
		// After 12 more, afterboost is expected off, timeScale back at 1 and the distance near 8.
		camera.distance = 9f;
		Time.timeScale = 0.5f;
		MotorCamera.afterboost = true;
		Program.Run("frames 10");
		Assert.Equal(8.5f, camera.distance, 3);
		Assert.True(MotorCamera.afterboost);
		Program.Run("frames 12");
		Assert.False(MotorCamera.afterboost);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(8f, camera.distance, 1);
	}

	[Fact]
	public void CameraStaysInASceneLevel()
	{
		// In scene1 the camera is expected to stay at the origin.
		Race("scene1");
		Program.Run("frames 10");
		Assert.Equal(Vector3.zero, GameObject.Find("Main Camera").transform.position);
	}

	[Fact]
	public void SavedLevelHidesTheRivals()
	{
		// Level n is expected to leave bike1 to bike(6 - n) findable: level 1 keeps all five,
		// level 5 only bike1. Find skips inactive objects, which is how hidden rivals are told
		// apart.
		for (int level = 1; level <= 5; level++)
		{
			Host.Reset();
			PlayerPrefs.SetInt("KnockOutLevel", level);
			Program.Load("heavybikeGame");
			Program.Run("frames 1");
			string[] active = Enumerable.Range(1, 5).Select(i => "bike" + i).Where(name => GameObject.Find(name)).ToArray();
			Assert.Equal(Enumerable.Range(1, 6 - level).Select(i => "bike" + i), active);
		}
	}

	[Fact]
	public void RivalIsPulledBackAndAttacksAPlayerAlongside()
	{
		Race("heavybikeGame");
		Transform bike = GameObject.Find("bike3").transform;
		Opponentendless rival = bike.GetComponent<Opponentendless>();
		// A rival put 3 ahead is expected at z 1 after three frames.
		Program.Run("put bike3 0 0 3");
		Program.Run("frames 3");
		Assert.Equal(1f, bike.position.z);
		// The move is random, so both sides are tried from both facings until every flip has had its turn.
		for (int i = 0; i < 40; i++)
		{
			float side = i % 2 == 0 ? -1.5f : 1.5f;
			// The sign of scale x sets the rival's facing; i % 4 tries both facings on both sides.
			bike.localScale = new Vector3(i % 4 < 2 ? 1.5f : -1.5f, 1.5f, 1.5f);
			Program.Run("put bike3 " + side + " 0 0");
			Program.Run("frames 1");
			Assert.True(rival.isAttacking);
			// If the attack clip plays, scale x is expected to be -side, otherwise side; for side
			// -1.5 an attack gives 1.5.
			Assert.Equal(bike.animation.playing == "attack" ? -side : side, bike.localScale.x);
			// Moving the rival 20 ahead and running 55 frames, 1.1 seconds at 0.02, is expected to
			// end the attack and bring back the race clip.
			Program.Run("put bike3 0 0 20");
			Program.Run("frames 55");
			Assert.False(rival.isAttacking);
			Assert.Equal("race", bike.animation.playing);
		}
	}

	[Fact]
	public void RivalsOfACrashedPlayerOrCrashedRivalsHoldStill()
	{
		foreach (string level in new[] { "endlessMode", "heavybikeGame" })
		{
			Transform player = Race(level);
			// The test sets the crash flag that matches each level and expects bike3 to stay at z
			// 3.
			player.GetComponent<endlessmodeControl>().crash = level == "endlessMode";
			player.GetComponent<endlessTallguyControl>().crash = level == "heavybikeGame";
			Program.Run("put bike3 0 0 3");
			Program.Run("frames 1");
			Assert.Equal(3f, GameObject.Find("bike3").transform.position.z);
		}
		Race("heavybikeGame");
		// A crashed rival is expected to have its velocity of 9 zeroed within one frame.
		GameObject.Find("bike4").GetComponent<Opponentendless>().crashed = true;
		Program.Run("speed bike4 0 0 9");
		Program.Run("frames 1");
		Assert.Equal(Vector3.zero, GameObject.Find("bike4").GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void OnlyTheLeftSpawnDriftsBackIn()
	{
		Race("heavybikeGame");
		// bike2 starts at x -1.648953 and bike3 at x 0.5. Both are put at -1.9, and only bike2 is
		// expected to move, to -1.8 in one frame.
		Program.Run("put bike2 -1.9 0 30");
		Program.Run("put bike3 -1.9 0 40");
		Program.Run("frames 1");
		Assert.Equal(-1.8f, GameObject.Find("bike2").transform.position.x, 4);
		Assert.Equal(-1.9f, GameObject.Find("bike3").transform.position.x, 4);
	}
}
