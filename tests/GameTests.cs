/*
 * Each test starts by loading scene 0, which empties the engine's object, coroutine and contact
 * lists from the test before. It then rebuilds the level through Program.Build and steps one
 * frame, so every Start runs and the Pathfinder maps the walls. Click and Wait drive the level
 * frame by frame, as the game would be played. Send starts a walk directly, without going through
 * Master's click handling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	static Master Level (bool waypoints = false) {
		// Build registers new objects alongside any that are still listed, so this clearing has to
		// come first.
		SceneManager.LoadScene(0);
		Master master = Program.Build(waypoints);
		Engine.Step();
		return master;
	}

	static void Click (float x, float z) {
		Input.Click(x, z);
		Engine.Step();
	}

	static void Wait (float seconds) {
		// This adds 0.02 per pass, so Wait(1) steps about 50 frames; float rounding can add one
		// more.
		for (float t = 0; t < seconds; t += Time.deltaTime) {
			Engine.Step();
		}
	}

	/// <summary>
	/// This leaves charSelected unchanged, because Master's selection is bypassed.
	/// </summary>
	static void Send (GridPlayer player, float x, float z) {
		player.CallJSPath(player.transform.position, new Vector3(x, 0, z));
	}

	[Fact]
	public void AClickSelectsAndAClickOnTheFloorWalksAroundTheWall () {
		Master m = Level();
		Click(1, 3);
		Assert.Equal(3, m.charSelected);
		// Every tile of the x = 5 column is wall or closed door, and those block each link across.
		// FindPath returns an empty route, so the Hacker stays at (1, 3).
		Click(8, 5);
		Wait(1);
		Assert.Equal(new Vector3(1, 0, 3), m.crew[2].transform.position);
		Click(3, 5);
		Assert.True(m.crew[2].isWalking);
		Wait(2);
		Assert.Equal(new Vector3(3, 0, 5), m.crew[2].transform.position);
		Assert.False(m.crew[2].isWalking);
	}

	[Theory]
	[InlineData("SuperDoor", 2)]
	[InlineData("Door01", 4)]
	[InlineData("Door02", 7)]
	public void AnOpenedDoorLetsRoutesThrough (string name, int z) {
		Level();
		dynamic door = GameObject.Find(name).GetComponent<MonoBehaviour>();
		door.SuperDoorOpen();
		Assert.False(door.mainColl.enabled);
		Assert.True(door.anim.isPlaying);
		Assert.InRange((float)door.sauce.pitch, 0.5f, 1f);
		Vector3 to = new Vector3(6, 0, z);
		// The route starts after the nearest node, so from (4, 0, z) it lists only the door tile
		// and the goal.
		Assert.Equal(new[] { new Vector3(5, 0, z), to }, _Globals.pathFinder.FindPath(new Vector3(4, 0, z), to));
	}

	[Fact]
	public void AKeyIsTakenByTheMemberSteppingOnIt () {
		Master m = Level();
		Lvl3Key01 key = GameObject.Find("Key01").GetComponent<Lvl3Key01>();
		Send(m.crew[2], 2, 8);
		Wait(2.5f);
		Assert.True(m.l3Key01);
		Assert.False(m.l3Key02);
		Assert.True(key.keyUI.activeSelf);
		Assert.False(key.rend.enabled);
		Assert.True(key.part.isPlaying);
	}

	[Theory]
	[InlineData(2, false, 1)]
	[InlineData(0, false, 3)]
	[InlineData(2, true, 0)]
	public void TheLazerGridCapturesOutsideGodMode (int member, bool godMode, int captured) {
		Master m = Level();
		m.GodMode = godMode;
		// crew[2] is the Hacker and crew[0] the Locksmith, so the cases expect the codes 1 and 3
		// on the Master's scale; with GodMode on, nothing is captured.
		Send(m.crew[member], 4, 9);
		Wait(4);
		Assert.Equal(captured, m.captured);
		Assert.Equal(!godMode, m.gameOver);
		Assert.Equal(!godMode, m.failUI.activeSelf);
	}

	[Fact]
	public void TheLiftLeavesWithAllThreeStandingInIt () {
		Master m = Level();
		Animation lift = GameObject.Find("LvlEnd").GetComponent<LvlEnd>().lift;
		// Opening the door at z = 2 gives the far side a way through the wall column towards the
		// lift.
		GameObject.Find("SuperDoor").SendMessage("SuperDoorOpen");
		Send(m.crew[0], 7, 1);
		Send(m.crew[1], 8, 0);
		Wait(4);
		Assert.False(m.gameOver);
		Send(m.crew[2], 9, 1);
		Wait(3.5f);
		Assert.True(m.gameOver);
		Assert.True(lift.isPlaying);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Wait(2);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void TheTutorialTalksThroughAndTheGuardHoldsItsLastHint () {
		Master m = Level();
		Tut03Script tut = GameObject.Find("Tut03").GetComponent<Tut03Script>();
		Wait(3);
		Assert.False(tut.masterTut.charToggle[1].interactable);
		Click(8, 8);
		Wait(0.2f);
		Assert.True(tut.masterTut.charToggle[1].interactable);
		Assert.StartsWith("Ah, my", tut.spyTxt.text);
		Click(1, 1);
		Assert.StartsWith("Will this", tut.hackTxt.text);
		Assert.Equal(2, m.charSelected);
		Wait(3.1f);
		Assert.StartsWith("If they're", tut.lockTxt.text);
		for (int i = 0; i < 4; i++) {
			Click(7, 5);
		}
		Assert.False(m.crew[1].isWalking);
		Click(7, 5);
		Assert.True(m.crew[1].isWalking);
		GameObject.Find("Door01").SendMessage("SuperDoorOpen");
		Send(m.crew[2], 8, 5);
		Wait(3.2f);
		Assert.StartsWith("The Spy's", tut.txtBox.text);
		Assert.True(tut.guard.alert);
		Wait(4.5f);
		Assert.StartsWith("The guards", tut.txtBox.text);
		Send(m.crew[2], 3, 4);
		Wait(3);
		Assert.False(tut.guard.alert);
		Assert.StartsWith("Your crew", tut.txtBox.text);
	}

	[Fact]
	public void WaypointRoutesGoStraightBetweenWaypointsInSight () {
		Level(true);
		// Any two waypoints with no wall between them are linked, so (3, 5) is reached in one
		// straight step. Every link to x = 9 crosses the closed wall column, so that route is
		// empty.
		Assert.Equal(new[] { new Vector3(3, 0, 5) }, _Globals.pathFinder.FindPath(new Vector3(1, 0, 3), new Vector3(3, 0, 5)));
		Assert.Empty(_Globals.pathFinder.FindPath(new Vector3(1, 0, 3), new Vector3(9, 0, 3)));
	}
}
