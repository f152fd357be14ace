/*
 * Each test loads a fresh scene with Program.Load, which empties the scene list first, then feeds
 * typed lines to Program.Frame and checks the text it returns or objects found by name.
 * PlayerPrefs and Input are static, so their values carry from one test to the next within a run.
 * Printed captures console output so a test can see the LoadLevel line that a click on Play
 * causes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A test a job, through the example's scenes and frames as the program runs them; then the rules
/// those jobs rest on.
/// </summary>
public class GameTests
{
	[Fact]
	public void MenuShowsOneCarAtATimeAndTurnsIt()
	{
		Program.Load("menu");
		Assert.Contains(" Car1@(0.00, 0.00, 0.00)(0.00, 15.00, 0.00)", Program.Frame(""));
		string shown = Program.Frame("RightArrow");
		// Inactive objects are left out of FindObjectsOfType, so a hidden car drops out of the
		// frame's listing.
		Assert.DoesNotContain("Car1", shown);
		Assert.Contains(" Car2@(0.00, 0.00, 0.00)(0.00, 15.00, 0.00) Laps", shown);
		// "Next" is not a KeyCode or a known word, so Frame sends it as a message to every object.
		Program.Frame("Next");
		Assert.Contains(" Car2@(0.00, 0.00, 0.00)(0.00, 15.00, 0.00) Laps", Program.Frame("LeftArrow"));
	}

	[Fact]
	public void MenuCountsLapsAndOpponents()
	{
		Program.Load("menu");
		Assert.Contains("Laps=4 Opponents=2 Circuit=True", Program.Frame("AddLap MinusOpponent toggle"));
	}

	[Fact]
	public void MenuPlaySavesTheSettingsAndLoadsTheRace()
	{
		Program.Load("menu");
		Program.Frame("RightArrow AddLap toggle");
		// Point (400, 60) lies inside Play's rectangle, x 350 to 450 and y 20 to 120. Frame
		// returns a bare ">" because LoadLevel emptied the scene.
		Assert.EndsWith("LoadLevel Race\n", Printed(() => Assert.Equal(">", Program.Frame("click 400 60"))));
		Assert.Equal("Car2", PlayerPrefs.GetString("PlayerCar"));
		Assert.Equal(4, PlayerPrefs.GetInt("Laps"));
		Assert.Equal(3, PlayerPrefs.GetInt("Opponents"));
		Assert.Equal(1, PlayerPrefs.GetInt("RaceType"));
	}

	[Fact]
	public void TrackMenuShowsOneTrackAndStartsTheRace()
	{
		Program.Load("tracks");
		Assert.Contains("TrackMenu Track2 Laps", Program.Frame("RightArrow"));
		Assert.Contains("TrackMenu Track1 Laps", Program.Frame("LeftArrow"));
		Assert.Contains("TrackMenu Track2 Laps", Program.Frame("Next"));
		Assert.Contains("TrackMenu Track1 Laps", Program.Frame("Prev"));
		Program.Frame("AddOpponent MinusLap");
		Assert.EndsWith("LoadLevel Race\n", Printed(() => Assert.Equal(">", Program.Frame("click 400 60"))));
		Assert.Equal(2, PlayerPrefs.GetInt("Laps"));
		Assert.Equal(4, PlayerPrefs.GetInt("Opponents"));
		Assert.Equal(2, PlayerPrefs.GetInt("RaceType"));
	}

	[Fact]
	public void FollowCameraSettlesBehindThePlayerFartherWithSpeed()
	{
		Program.Load("race");
		Program.Frame("car 20 90");
		for (int i = 0; i < 30; i++)
			Program.Frame("");
		Transform camera = GameObject.Find("Camera").transform;
		Assert.Equal(-1, camera.GetComponent<Camera>().depth);
		// With a yaw of 90, forward is +x, so the camera sits 5.5 units behind the car along x,
		// checked to 2 decimal places.
		Assert.Equal(GameObject.Find("Car").transform.position.x - 5.5f, camera.position.x, 2);
		Assert.Equal(1.5f, camera.position.y, 2);
		Assert.Equal(0f, camera.position.z, 2);
		Assert.Equal(90, camera.eulerAngles.y, 2);
	}

	[Fact]
	public void SideCameraStaysAtItsOffsetLookingAtTheCar()
	{
		Program.Load("race");
		// The car moves before Update: 10 × 0.5 puts it at (0, 0, 5). The offset (-3.5, -1.5, 2)
		// then gives a yaw of atan2(-3.5, 2) = -60.26 and a pitch of 20.41.
		Assert.Contains(" SideCamera@(3.50, 1.50, 3.00)(20.41, -60.26, 0.00)", Program.Frame("car 10 0"));
	}

	[Fact]
	public void SkidMarksShowOnlyWhileTheBrakeIsHeld()
	{
		Program.Load("race");
		// Splitting into 5 pieces means 4 matches: the _Left and _Right children of both skid-mark
		// objects.
		Assert.Equal(5, Program.Frame("hold 70 70").Split("SkidMarks_").Length);
		Assert.DoesNotContain("SkidMarks_", Program.Frame(""));
		Program.Frame("hold 70 70");
		// Point (730, 70) hits Accelerate_UI, not the brake.
		Assert.DoesNotContain("SkidMarks_", Program.Frame("hold 730 70"));
	}

	[Fact]
	public void ChoicesAndCountsStopAtTheirBounds()
	{
		Program.Load("menu");
		Assert.Contains(" Car1@", Program.Frame("LeftArrow"));
		Assert.Contains(" Car3@", Program.Frame("Next Next Next"));
		Assert.Contains("Laps=1 Opponents=5", Program.Frame("MinusLap MinusLap MinusLap AddOpponent AddOpponent AddOpponent"));
		Assert.Contains("Opponents=0", Program.Frame("MinusOpponent MinusOpponent MinusOpponent MinusOpponent MinusOpponent MinusOpponent"));
		Program.Load("tracks");
		Assert.Contains("TrackMenu Track1 Laps", Program.Frame("Prev"));
		Assert.Contains("TrackMenu Track4 Laps", Program.Frame("Next Next Next Next"));
	}

	[Fact]
	public void RaceTypeFollowsTheCircuitToggle()
	{
		Program.Load("menu");
		Program.Frame("click 400 60");
		Assert.Equal(2, PlayerPrefs.GetInt("RaceType"));
		Program.Load("tracks");
		// "toggle" flips the first active Toggle, which is the Circuit object.
		Program.Frame("toggle click 400 60");
		Assert.Equal(1, PlayerPrefs.GetInt("RaceType"));
	}

	/// <summary>
	/// What the engine prints while the action runs, with the last level loaded at its end.
	/// </summary>
	static string Printed(System.Action action)
	{
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter printed = new System.IO.StringWriter();
		System.Console.SetOut(printed);
		action();
		System.Console.SetOut(console);
		return printed.ToString();
	}

	[Fact]
	public void ClickOutsidePlayStaysInTheMenu()
	{
		Program.Load("menu");
		// Point (10, 400) lies outside every button, so the scene stays loaded.
		Assert.Contains(" Play", Program.Frame("click 10 400"));
	}
}
