/*
 * Tests of the game screen that drive the host as a console user would: Program.Start loads scene
 * "Fisrt" and draws its first frame, then Program.Command clicks buttons, sets the steering or
 * runs frames. Each test then checks the moveCar script's fields, the root objects in
 * Engine.objects, the values in PlayerPrefs and the printed screen. Saved values and the platform
 * are set before Start, so the scene's load and first frame already see them. Running the same
 * calls in the same order should give the same results, since the engine's random numbers start
 * from a fixed seed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the game screen (scene "Fisrt", moveCar).</summary>
public class GameScreenTests : LaunchedGame {
	[Fact]
	public void PlayStartsARunWithTheSavedCarAndRoadThatSpeedsUpAndCountsMiles() {
		// These values are saved before Start so the scene reads them when it loads; the clone
		// names, body texture and turn speed asserted below are what those two values select.
		PlayerPrefs.SetInt("carTrack", 5);
		PlayerPrefs.SetInt("TerrainTrack", 2);
		Program.Start();
		moveCar game = Script<moveCar>();
		GameObject car = game.myCar;
		Assert.Equal("myCar1(Clone)", car.name);
		Assert.Equal("truckTexture2", car.transform.Find("carBody").renderer.material.mainTexture.name);
		Assert.Equal(5.25f, game.rotateSpeed);
		Assert.Equal("myTerrain1(Clone)", game.myT.name);

		Program.Command("click play");
		Assert.True(moveCar.isGameRunning);
		// The click's frame starts the run; the frame after it is the run's first.
		Program.Command("run 49");
		Assert.Equal(2f, game.speed, 3);
		// The expected z is 18 plus 0.04 times 1 + 2 + … + 49, which is 1225, so 18 + 49 = 67,
		// checked to one decimal.
		Assert.Equal(18 + 0.04f * 49 * 50 / 2, car.transform.position.z, 1);
		// The sound is on at the first launch, so the change-song button shows during the run.
		Assert.Equal(new[] { "changeSongBtnTexture" }, Buttons());
		// This makes 199 frames of the run in all, enough for the speed to reach 4 and the
		// distance text to read 0.4.
		Program.Command("run 150");
		Assert.Equal(4f, game.speed, 3);
		Assert.Equal("0.4 Miles", game.myRunText.text);
		Assert.Contains("myRunText: 0.4 Miles", screen.ToString());
	}

	[Fact]
	public void TheHorizontalAxisTurnsTheCarWhichDriftsAndIsHeldOnTheRoad() {
		Program.Start();
		Transform car = Script<moveCar>().myCar.transform;
		Program.Command("click play");
		Program.Command("steer 1");
		Program.Command("run 20");
		Assert.True(car.rotation.y < 0);
		Assert.True(car.position.x < 992);
		Program.Command("run 200");
		// After 220 frames of full steering the car sits in a band only a tenth wide, so it is
		// held at the edge rather than drifting on.
		Assert.InRange(car.position.x, 980.5f, 980.6f);
		// Near the edge the heading is eased back by 0.03 a frame against the steering.
		Assert.InRange(car.rotation.y, -0.3f, 0.03f);
		Program.Command("steer -1");
		Program.Command("run 60");
		Assert.True(car.rotation.y > 0);
		Assert.InRange(car.position.x, 980.6f, 1001.4f);
	}

	[Fact]
	public void OnAPhoneTheTiltSteersInsteadOfTheAxis() {
		Application.platform = RuntimePlatform.Android;
		Program.Start();
		Transform car = Script<moveCar>().myCar.transform;
		Program.Command("click play");
		// The axis and the tilt are set directly, as "steer -1" would set them, but without
		// printing a screen.
		Input.horizontal = -1;
		Input.acceleration = new Vector3(-1, 0, 0);
		Program.Command("run 30");
		Assert.True(car.position.x < 992);
	}

	[Fact]
	public void TrafficObstaclesAndRoadTilesComeAndGoAndStepEveryThousandFrames() {
		Program.Start();
		moveCar game = Script<moveCar>();
		Transform car = game.myCar.transform;
		GameObject firstTile = game.myT;
		GameObject firstCar = null;
		GameObject obstacle = null;
		Program.Command("click play");
		// At the road's edge the traffic and the obstacles pass a lane away.
		Program.Command("steer 1");
		// One frame per command, so every frame up to the thousand-frame step is checked.
		while (moveCar.frameCount < 1001) {
			Program.Command("run 1");
			GameObject spawned = Engine.objects.LastOrDefault(g => g.tag == "enemyCar");
			// "is null" tests the reference itself, so the first car caught stays caught even
			// after being destroyed makes == null true.
			if (firstCar is null && spawned != null) {
				firstCar = spawned;
				Assert.True(moveCar.frameCount > 100);
				Assert.InRange(firstCar.transform.position.z - car.position.z, 250, 252);
			}
			obstacle = obstacle ?? Engine.objects.FirstOrDefault(g => g.tag == "enemyStand");
			// No tagged object is ever left more than 20 units behind the car.
			Assert.DoesNotContain(Engine.objects, g => g.tag != "Untagged" && g.transform.position.z < car.position.z - 20);
		}
		// This uses the overloaded ==, under which a destroyed object equals null, while its
		// fields stay readable, as the obstacle's x on the next line shows.
		Assert.True(firstCar == null);
		Assert.Contains(obstacle.transform.position.x, new[] { 984f, 1000f });
		Assert.True(obstacle == null);
		Assert.True(firstTile == null);
		Assert.Equal(2000, game.myTold.transform.position.z);
		Assert.Equal(4000, game.myT.transform.position.z);
		Program.Command("run 1");
		Assert.False(moveCar.isGameOver);
		// Against the 500 and 220 that a new run starts with, the thousand-frame step lowered
		// diffSetting by 50 and staticObjSetting by 10.
		Assert.Equal(5, game.maxSpeed);
		Assert.Equal(450, game.diffSetting);
		Assert.Equal(210, game.staticObjSetting);
	}

	[Fact]
	public void ACrashEndsTheRunShowsAnAdAndSavesTheTotalAndBest() {
		Program.Start();
		moveCar game = Script<moveCar>();
		Program.Command("click play");
		RunUntilCrash(5000);
		// The run text reads "N Miles"; its first word is the distance that the saved totals must
		// match.
		float miles = float.Parse(game.myRunText.text.Split(' ')[0]);
		Assert.False(moveCar.isGameRunning);
		// The ad stub prints this line and calls OnVideoFinished at once, so the ad has already
		// ended by this check.
		Assert.Contains("AdColony: video ad shown", screen.ToString());
		Assert.Contains("sounds: soundEffect2", screen.ToString());
		Assert.True(game.audio.isPlaying);
		Assert.Equal(miles, PlayerPrefs.GetFloat("totalRun"));
		Assert.Equal(miles, PlayerPrefs.GetFloat("myBestRun"));

		Quaternion before = game.otherObj.rotation;
		Program.Command("run 10");
		// After the crash the camera keeps the car's z while it turns.
		Assert.Equal(game.myCar.transform.position.z, game.otherObj.position.z);
		Assert.NotEqual(before.y, game.otherObj.rotation.y);
		Assert.Equal(miles, PlayerPrefs.GetFloat("totalRun"));

		Assert.Contains("playBtnTexture", Buttons());
		Program.Command("click play");
		Assert.True(moveCar.isGameRunning);
		Assert.Equal(0, Tagged("enemyCar") + Tagged("enemyStand"));
		// The run passed frame 1000, and the new one starts at the first spawn gaps again.
		Assert.True(miles > 2);
		Assert.Equal(500, game.diffSetting);
		Assert.Equal(220, game.staticObjSetting);
	}

	[Fact]
	public void AShorterRunAddsToTheTotalAndLeavesTheBest() {
		PlayerPrefs.SetFloat("totalRun", 30);
		PlayerPrefs.SetFloat("myBestRun", 50);
		PlayerPrefs.SetString("isSound", "false");
		Program.Start();
		moveCar game = Script<moveCar>();
		Program.Command("click play");
		RunUntilCrash(5000);
		float miles = float.Parse(game.myRunText.text.Split(' ')[0]);
		Assert.Equal(30 + miles, PlayerPrefs.GetFloat("totalRun"), 3);
		Assert.Equal(50, PlayerPrefs.GetFloat("myBestRun"));
		// The sound is saved off, so the ad's end does not resume the music.
		Assert.False(game.audio.isPlaying);
	}

	[Fact]
	public void TheSoundButtonTogglesTheMusicAndSavesTheChoiceForTheNextLoad() {
		// The first launch has no saved choice: the sound is on, and saved so.
		Program.Start();
		moveCar game = Script<moveCar>();
		Assert.True(game.audio.isPlaying);
		Assert.Equal("true", PlayerPrefs.GetString("isSound"));
		// A click finds a button by a case-insensitive prefix of its label, here a texture name.
		Program.Command("click soundOn");
		Assert.False(game.audio.isPlaying);
		Assert.Equal("false", PlayerPrefs.GetString("isSound"));
		// Start reloads the scene from scratch, so only the saved "isSound" carries the choice
		// over.
		Program.Start();
		Assert.Equal(0, Script<moveCar>().isSound);
		Assert.False(Script<moveCar>().audio.isPlaying);
		Program.Command("click soundOff");
		Assert.True(Script<moveCar>().audio.isPlaying);
		Assert.Equal("true", PlayerPrefs.GetString("isSound"));
		Program.Start();
		Assert.Equal(1, Script<moveCar>().isSound);
	}

	[Fact]
	public void ChangeSongDuringARunPlaysAnotherClip() {
		Program.Start();
		AudioSource music = Script<moveCar>().audio;
		Program.Command("click play");
		Assert.Equal(new[] { "changeSongBtnTexture" }, Buttons());
		AudioClip before = music.clip;
		Program.Command("click change");
		Assert.NotEqual(before, music.clip);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheStoreButtonsOpenTheirPages() {
		Program.Start();
		Program.Command("click more");
		Program.Command("click furious");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", screen.ToString());
		Assert.Contains("OpenURL market://details?id=", screen.ToString());
	}

	[Fact]
	public void AnUnknownCommandOrButtonSaysSoAndChangesNothing() {
		Program.Start();
		Program.Command("click nothing");
		Program.Command("fly 3");
		// 2 parses as a number but lies outside -1 to 1, so the command is reported as unknown and
		// Input.horizontal stays 0.
		Program.Command("steer 2");
		Assert.Contains("No button \"nothing\" on the screen.", screen.ToString());
		Assert.Contains("Unknown command: fly 3", screen.ToString());
		Assert.Contains("Unknown command: steer 2", screen.ToString());
		Assert.Equal(0f, Input.horizontal);
		Assert.False(moveCar.isGameRunning);
	}
}
