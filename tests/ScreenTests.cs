/*
 * Each test drives the example as a player would, with Program.Start and "click" or "run"
 * commands, and then checks the loaded scene, the scripts found by Script, the visible texts, the
 * drawn buttons and the saved PlayerPrefs values. Values saved before Start decide which car or
 * track opens first and whether it shows as locked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The car and terrain screens, and the object kept across screens, run through the example.</summary>
public class ScreenTests : LaunchedGame {

	/// <summary>
	/// Only enabled GUIText components count, so lock messages that are hidden stay out of the
	/// result.
	/// </summary>
	static string[] Shown() {
		return Engine.All().Select(g => g.GetComponent<GUIText>()).Where(t => t != null && t.enabled).Select(t => t.text).ToArray();
	}

	[Fact]
	public void TheCarAndTerrainButtonsOpenTheirScreens() {
		Program.Start();
		Program.Command("click car");
		Assert.Equal("carSelect", Engine.scene);
		Assert.NotNull(Script<carSelect>());
		Program.Command("click select");
		Assert.Equal("Fisrt", Engine.scene);
		Program.Command("click terrain");
		Assert.Equal("TerrainSelect", Engine.scene);
		Assert.NotNull(Script<TerrainSelect>());
	}

	[Fact]
	public void TheCarScreenBrowsesShowsWhatIsLockedAndSavesTheChoiceThatTheGameUses() {
		// A total of 45 is below the 60 that car 3 asks for, so that car shows as locked, and
		// carTrack 1 makes the screen open on car 1.
		PlayerPrefs.SetFloat("totalRun", 45);
		PlayerPrefs.SetInt("carTrack", 1);
		PlayerPrefs.SetString("isSound", "true");
		Program.Start();
		Program.Command("click car");
		carSelect cars = Script<carSelect>();
		GameObject shown = (GameObject) cars.myArrList[1];
		Assert.Equal("mycar1Texture2", shown.transform.Find("carBody").renderer.material.mainTexture.name);
		Assert.Equal(new Vector3(1, 1.5f, 2), shown.transform.localScale);
		Assert.Equal(new[] { "Handling :- 3.5" }, Shown());
		Assert.Equal(new[] { "selectBtnTexture", "nextBtnTexture", "prevBtnTexture" }, Buttons());

		Program.Command("click next");
		// Buttons are not drawn while the next car slides in; after 110 frames the list holds two
		// cars and the new one has reached x 0.
		Assert.Empty(Buttons());
		Program.Command("run 110");
		Assert.Equal(2, cars.myArrList.Count);
		Assert.Equal(0, ((GameObject) cars.myArrList[1]).transform.position.x, 0);
		Program.Command("click next");
		Program.Command("run 110");
		// Two clicks on next from car 1 reach car 3, which is locked, so the select button is
		// missing and the lock texts show.
		Assert.Equal(3, cars.carTrack);
		Assert.Equal(new[] { "You need run 60 in total to unlock me", "You have 45", "Handling :- 4.5" }, Shown());
		Assert.Equal(new[] { "nextBtnTexture", "prevBtnTexture" }, Buttons());

		Program.Command("click prev");
		Program.Command("run 110");
		// Going back to car 2 and selecting it saves 2 and loads "Fisrt", where moveCar builds
		// that car.
		Program.Command("click select");
		Assert.Contains("sounds: myAudio1", screen.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("carTrack"));
		Assert.Equal("Fisrt", Engine.scene);
		moveCar game = Script<moveCar>();
		Assert.Equal("myCar(Clone)", game.myCar.name);
		Assert.Equal("eclipseTexture3", game.myCar.transform.Find("carBody").renderer.material.mainTexture.name);
		Assert.Equal(4f, game.rotateSpeed);
	}

	[Fact]
	public void BrowsingCarsStopsAtTheFirstAndTheLast() {
		Program.Start();
		Program.Command("click car");
		Assert.DoesNotContain("prevBtnTexture", Buttons());
		// Reloading with carTrack 11 opens the screen on the car the test treats as the last; one
		// frame draws the buttons.
		PlayerPrefs.SetInt("carTrack", 11);
		Engine.Load("carSelect");
		Program.Command("run 1");
		Assert.DoesNotContain("nextBtnTexture", Buttons());
		Assert.Contains("prevBtnTexture", Buttons());
	}

	[Fact]
	public void TheTerrainScreenBrowsesShowsWhatIsLockedAndSavesTheTrackThatTheGameUses() {
		// A best run of 15 is below the 20 that myTerrain1 asks for.
		PlayerPrefs.SetFloat("myBestRun", 15);
		Program.Start();
		Program.Command("click terrain");
		TerrainSelect tracks = Script<TerrainSelect>();
		Assert.Equal("myTerrain3(Clone)", tracks.myT.name);
		Assert.Empty(Shown());
		Program.Command("click next");
		Program.Command("click next");
		Assert.Equal("myTerrain1(Clone)", tracks.myT.name);
		Assert.Single(Engine.objects, g => g.name.StartsWith("myTerrain"));
		Assert.Equal(new[] { "Your best is 15", "You need to Run 20 in Sigle to unlcok me" }, Shown());
		Assert.Equal(new[] { "prevBtnTexture" }, Buttons());

		Program.Command("click prev");
		Assert.Equal("myTerrain2(Clone)", tracks.myT.name);
		Program.Command("click select");
		Assert.Equal(1, PlayerPrefs.GetInt("TerrainTrack"));
		Assert.Equal("Fisrt", Engine.scene);
		Assert.Equal("myTerrain2(Clone)", Script<moveCar>().myT.name);
	}

	[Fact]
	public void TheObjectWithDoNotDestroyOutlivesASceneLoad() {
		Program.Start();
		GameObject kept = Script<doNotDestroy>().gameObject;
		GameObject game = Script<moveCar>().gameObject;
		Program.Command("click car");
		Assert.Contains(kept, Engine.objects);
		// Unity's == treats a destroyed object as null, so this shows that the scene load
		// destroyed the game object while the kept one survived.
		Assert.True(kept != null);
		Assert.True(game == null);
		Assert.DoesNotContain(game, Engine.objects);
	}
}
