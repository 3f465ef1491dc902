/*
 * Runs the game the way a player would, through Host.Begin, Host.Play and Application.Step, and
 * checks the results through static Variables and through scene objects looked up by name. Each
 * test starts over with Host.Begin, which clears the scene and builds a fresh start menu.
 * StartGame presses a menu button and then plays the frames the game scene needs before its first
 * Start has run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// one class: the engine's state is static
public class GameTests
{
	/// <summary>
	/// These are looked up again on every use, because each Host.Begin clears the scene and builds
	/// new objects, so a kept reference would point at a dropped scene.
	/// </summary>
	static GameController game => GameObject.Find ("Main Camera").GetComponent<GameController> ();
	static Transform shapeList => GameObject.Find ("ShapeList").transform;
	static bool locked => GameObject.Find ("Main Camera").GetComponent<CameraMovementScript> ().locked;

	static void StartGame (string button)
	{
		Host.Begin ();
		Host.Play (button);
		Host.Play ("0");
	}

	// the mouse turns the shape to the given angle in one step
	static void TurnTo (float angle) => Host.Play ((shapeList.eulerAngles.z - angle) / 2 + "");

	[Fact]
	public void MenuButtonsSetTheGameAndLoadTheirScene ()
	{
		var buttons = new[] {
			("StartGame", true, 0, 3, 4),
			("StartGameEasy", false, 10, 3, 4),
			("StartGameMedium", false, 5, 5, 8),
			("StartGameHard", false, 3, 8, 13) };
		foreach (var (button, endless, lives, min, max) in buttons) {
			Host.Begin ();
			// Variables are static and keep the previous button's values, so they are zeroed
			// first; that way the lives seen afterwards come from this button.
			Variables.lives = 0;
			Assert.StartsWith ("Scene1", Host.Play (button));
			Assert.Equal ((endless, lives, min, max), (Variables.endless, Variables.lives, Variables.DifficultyMin, Variables.DifficultyMax));
		}
		Host.Begin ();
		Assert.Equal ("DiffSelect", Host.Play ("ClassicMode"));
		Assert.Equal ("startmenu", Host.Play ("BacktoMain"));
		Host.Play ("QuitGame");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void SceneStartsWithAShapeTurnedAwayFromItsOutline ()
	{
		StartGame ("StartGameMedium");
		int sides = shapeList.Cast<Transform> ().Count ();
		Assert.InRange (sides, 5, 8);
		Assert.Equal (sides, game.outlineList.Cast<Transform> ().Count ());
		// The shape starts at least 90 degrees away from 0 in either direction.
		Assert.InRange (shapeList.eulerAngles.z, 90, 270);
	}

	[Fact]
	public void MouseTurnsTheShapeUntilItLocksAndScores ()
	{
		StartGame ("StartGame");
		TurnTo (358);
		Assert.False (locked);
		Host.Play ("-0.5");
		Assert.True (locked);
		Assert.Empty (game.outlineList);
		Assert.Equal (1, game.score);
		Assert.Equal ("1", GameObject.Find ("Score").GetComponent<Text> ().text);
		Host.Play ("30");
		// While locked, a move of 30 leaves the shape where the -0.5 step put it, 358 + 1 = 359.
		Assert.Equal (359, Mathf.RoundToInt (shapeList.eulerAngles.z));
		// the same moves turn it as far at any frame rate
		foreach (float frame in new[] { 0.01f, 0.04f }) {
			// Frames here are stepped directly at 0.01 s and 0.04 s, and four frames at 0.5 turn 4
			// degrees both times, so the turn per frame does not scale with deltaTime.
			StartGame ("StartGame");
			float angle = shapeList.eulerAngles.z;
			Input.axes["Mouse X"] = 0.5f;
			for (int i = 0; i < 4; i++)
				Application.Step (frame);
			Host.Play ("0");
			Assert.Equal (angle - 4, shapeList.eulerAngles.z, 2);
		}
	}

	[Fact]
	public void SectionEndingUnlockedCostsALifeAndBringsANewShape ()
	{
		StartGame ("StartGameEasy");
		var piece = shapeList.Cast<Transform> ().First ();
		// This plays 102 frames, about 2 s, without moving the mouse, so the section ends with the
		// shape unlocked.
		Host.Play ("0 101");
		Assert.Equal (9, Variables.lives);
		Assert.DoesNotContain (shapeList.Cast<Transform> (), t => t == piece);
		Assert.InRange (shapeList.Cast<Transform> ().Count (), 3, 4);
		StartGame ("StartGameEasy");
		Variables.lives = 1;
		Assert.StartsWith ("Game Over", Host.Play ("0 101"));
		StartGame ("StartGame");
		Variables.lives = 1;
		// In endless mode, losing the last life stays in Scene1 and leaves lives at 0.
		Assert.StartsWith ("Scene1", Host.Play ("0 101"));
		Assert.Equal (0, Variables.lives);
	}

	[Fact]
	public void SectionEndingLockedOnSixteenPointsRaisesDifficultyAndMusic ()
	{
		StartGame ("StartGameEasy");
		var music = game.GetComponents<AudioSource> ();
		game.score = 14;
		TurnTo (0);
		Host.Play ("0 101");
		// At 15 points the difficulty is still Easy's 3 to 4.
		Assert.Equal ((3, 4), (Variables.DifficultyMin, Variables.DifficultyMax));
		TurnTo (0);
		Host.Play ("0 101");
		Assert.Equal (16, game.score);
		Assert.Equal ((4, 5), (Variables.DifficultyMin, Variables.DifficultyMax));
		// Reaching 16 stops the first music source, whose time the stub reports as 0 once stopped,
		// and starts the second. Lives stay 10, so a locked section costs none.
		Assert.True (music[0].time == 0 && music[1].time > 0);
		Assert.Equal (10, Variables.lives);
	}

	[Fact]
	public void FieldColourCyclesAndCameraThrobs ()
	{
		StartGame ("StartGame");
		var field = GameObject.Find ("MainField");
		Color Colour () => field.GetComponent<Renderer> ().material.color;
		Host.Play ("0 10");
		Assert.InRange (Colour ().g, 0.01f, 0.99f);
		foreach (var end in new[] { new Color (0, 1, 1, 1), new Color (1, 0, 0, 1), new Color (0, 0, 1, 1), new Color (0, 1, 1, 1) }) {
			// Setting count to 1 makes the next frame end the current fade; the ends then run
			// cyan, red, blue and back to cyan.
			field.GetComponent<ColourChange> ().count = 1;
			Application.Step ();
			Assert.Equal (end, Colour ());
		}
		float distance = game.CamDist;
		Application.Step ();
		// The camera's z after the step is minus the CamDist read before it, and CamDist itself
		// has moved on.
		Assert.Equal (-distance, GameObject.Find ("Main Camera").transform.position.z);
		Assert.NotEqual (distance, game.CamDist);
	}
}
