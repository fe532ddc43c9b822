/*
 * Drives the Intro, Menu, Console and Unlock scenes with text commands passed to Do. It then
 * checks the shown text, PlayerPrefs, Host state and found components. Each class inheriting Play
 * gets a fresh host, empty PlayerPrefs, a cleared Timer.isFinished and newly registered scenes
 * before every test, so no save data carries over. Commands run in the order given, and each
 * assertion depends on the scene state left by the commands before it.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 17 of the front end: Intro, Menu, Console and Unlock.</summary>
public class FrontEndTests : Play
{
	[Fact]
	public void IntroFadesTheLogosInTurnThenLoadsTheMenu()
	{
		// Waits add up, so the checks fall at 1.2, 3.0, 4.2, 5.2, 7.0 and 7.3 seconds after Intro
		// loads: logo1 reaches half alpha, holds, fades out, logo2 reaches half alpha, and the
		// level switches to Menu between 7.0 and 7.3.
		Do("load Intro", "wait 0");
		GUITexture logo1 = Find<GUITexture>("Logo1"), logo2 = Find<GUITexture>("Logo2");
		Assert.Equal(0, logo2.color.a);
		Do("wait 1.2");
		Assert.Equal(0.5f, logo1.color.a);
		Do("wait 1.8");
		Assert.Equal(0.5f, logo1.color.a);
		Do("wait 1.2");
		Assert.Equal(0, logo1.color.a);
		Do("wait 1");
		Assert.Equal(0.5f, logo2.color.a);
		Do("wait 1.8");
		Assert.Equal("Intro", Host.LevelName);
		Do("wait 0.3");
		Assert.Equal("Menu", Host.LevelName);
	}

	[Fact]
	public void MenuStartAddsOneToTheLoadCounter()
	{
		Do("load Menu", "wait 0");
		// Each Menu load adds one to NumCaricamenti, starting from the empty save, so two loads
		// give 1 and then 2.
		Assert.Equal(1, PlayerPrefs.GetInt("NumCaricamenti"));
		Do("load Menu", "wait 0");
		Assert.Equal(2, PlayerPrefs.GetInt("NumCaricamenti"));
	}

	[Fact]
	public void CWithLeftShiftAndAltGrOpensTheConsoleButCAloneDoesNot()
	{
		// Pressing C alone must leave the level on Menu; only the three keys together load
		// Console.
		Do("load Menu", "wait 0", "press C");
		Assert.Equal("Menu", Host.LevelName);
		Do("press C LeftShift AltGr");
		Assert.Equal("Console", Host.LevelName);
	}

	[Fact]
	public void ConsoleShowsTheCountsStoresTheCodeAndResets()
	{
		Do("load Menu", "wait 0", "load Console", "wait 0");
		Assert.True(Shows("STATISTICHE\n\nCaricamenti: 1\nPartite: 0"));
		// Thirty digits are typed but only the first 25 are stored and shown, so entry into
		// NewCode is cut at 25 characters.
		Do("type 123456789012345678901234567890", "wait 0");
		Assert.Equal("1234567890123456789012345", PlayerPrefs.GetString("NewCode"));
		Assert.True(Shows("STATO\n\n 1234567890123456789012345"));
		// RESET removes NumCaricamenti outright, so HasKey is false, while NewCode reads back as
		// an empty string.
		Do("click RESET");
		Assert.False(PlayerPrefs.HasKey("NumCaricamenti"));
		Assert.Equal("", PlayerPrefs.GetString("NewCode"));
	}

	[Fact]
	public void UnlockEntryStoresTheCodeAndReturnHidesTheFieldWithoutAWrongKeyPassing()
	{
		Do("load Unlock", "wait 0", "type WRONG");
		Assert.Equal("WRONG", PlayerPrefs.GetString("UnlockCarCode"));
		Assert.True(Shows("WRONG"));
		// Return hides the typed text, and the wrong code must not bring up the success message.
		Do("press Return", "wait 0");
		Assert.False(Shows("WRONG"));
		Assert.False(Shows("Key Correct!"));
	}

	[Fact]
	public void PrevAndNextSwapThePreviewAndWrapAtBothEnds()
	{
		Do("load Menu", "wait 0");
		// With an empty save the menu opens on Runner at price 0 with 0 money.
		Assert.True(Shows("Runner") && Shows("Price $ 0") && Shows("You Have $ 0"));
		Do("click Prev", "wait 0");
		Assert.True(Shows("Phantom"));
		// Prev wraps from the first car to Phantom, and the Runner preview clone is gone rather
		// than hidden.
		Assert.False(GameObject.Find("Runner preview(Clone)"));
		Assert.True(GameObject.Find("Phantom preview(Clone)"));
		// Two Next clicks go from Phantom past the end back round to Falcon. Only one
		// Player-tagged object remains, so each swap removes the previous preview.
		Do("click Next", "click Next", "wait 0");
		Assert.True(Shows("Falcon") && Shows("Price $ 100"));
		Assert.Single(Host.Objects, o => o.tag == "Player");
	}

	[Fact]
	public void OkBuysOnlyAnAffordableCarAndHandsItsIndexToTheSpawner()
	{
		Do("load Menu", "wait 0", "click Next", "wait 0");
		Assert.True(Shows("Lock"));
		Do("click OK", "wait 0");
		// Falcon costs 100 and the save holds 0, so OK shows noMoney and stays on Menu.
		Assert.True(Shows("noMoney"));
		Assert.Equal("Menu", Host.LevelName);
		// Money is set behind the menu's back; after 0.1 s the lock is gone, so the menu picks up
		// the new amount without a reload.
		PlayerPrefs.SetInt("Dollar$", 100);
		Do("wait 0.1");
		Assert.False(Shows("Lock"));
		Do("click OK");
		Assert.True(Shows("Loading..."));
		Assert.Equal("Race", Host.LevelName);
		SpawnCarScript spawner = Find<SpawnCarScript>("BankerSpawn");
		Assert.True(spawner.Active);
		// The spawner is still active in Race and carries index 1, the Falcon picked by one Next
		// from Runner.
		Assert.Equal(1, spawner.SpCarIndex);
	}

	[Fact]
	public void KeyCarStaysLockedAndUnlockSendsToTheShop()
	{
		PlayerPrefs.SetInt("Dollar$", 250);
		// The 0.1 s wait lets the menu read the 250 set above before Prev selects the key car,
		// which stays locked whatever the money.
		Do("load Menu", "wait 0.1", "click Prev", "wait 0");
		Assert.True(Shows("Lock") && Shows("Unlock"));
		Do("click Unlock", "wait 0");
		Assert.True(Shows("GoToDorvarix"));
		Assert.Contains("OpenURL http://www.dorvarix.com/mad-rush.php?game", Host.Log);
	}

	[Fact]
	public void SpawnerSurvivesTheLoadAndPutsTheChosenCarAtPoint01OnEachRaceLoad()
	{
		Do("load Menu", "wait 0", "click OK");
		GameObject car = GameObject.Find("Car(Clone)");
		// The spawned car stands at Point01 and the spawner object outlives the Menu to Race load.
		Assert.Equal(Find<Transform>("Point01").position, car.transform.position);
		Assert.True(GameObject.Find("BankerSpawn"));
		Do("load Race");
		// Reloading Race destroys the first car and spawns a new one, so the held reference is
		// dead but a fresh Car(Clone) exists.
		Assert.False(car);
		Assert.True(GameObject.Find("Car(Clone)"));
	}

	[Fact]
	public void ComingBackFromARaceLeavesNoSpareSpawner()
	{
		Do("load Menu", "wait 0", "click OK", "load Intro", "wait 0");
		// Going back to Intro after a race leaves no BankerSpawn behind, so a later Menu visit
		// cannot end up with two spawners.
		Assert.False(GameObject.Find("BankerSpawn"));
	}

	[Fact]
	public void HeaderButtonsOpenTheSiteAndToggleFullScreenAndNeedATexture()
	{
		Do("load Menu", "wait 0", "click Site");
		Assert.Contains("OpenURL http://www.arcade-portal.example/mad-rush.php", Host.Log);
		// Each Fullscreen click flips Screen.fullScreen, so two clicks return it to false.
		Do("click Fullscreen");
		Assert.True(Screen.fullScreen);
		Do("click Fullscreen");
		Assert.False(Screen.fullScreen);
		// With the texture cleared, the next frame draws no Site button and logs the inspector
		// error instead.
		Find<HeaderButtons>("Menu").btnTexture = null;
		Do("wait 0");
		Assert.False(Shows("Site"));
		Assert.Contains("Error: Please assign a texture on the inspector", Host.Log);
	}

	[Fact]
	public void LinkTurnsYellowUnderThePointerRedOnAClickAndWhiteOff()
	{
		Do("load Menu", "wait 0", "point Link");
		TextMesh link = Find<TextMesh>("Link");
		// Pointing gives yellow, pressing the mouse gives red and opens the link, and pointing at
		// nothing returns the text to white.
		Assert.Equal(Color.yellow, link.color);
		Do("press Mouse0");
		Assert.Equal(Color.red, link.color);
		Assert.Contains("OpenURL http://dorvarix.com", Host.Log);
		Do("point");
		Assert.Equal(Color.white, link.color);
	}

	[Fact]
	public void ToMenuLoadsItsLevel()
	{
		Do("load Console", "wait 0", "click << TO MENU");
		// The Console's menu button loads Intro, not Menu.
		Assert.Equal("Intro", Host.LevelName);
	}

	[Fact]
	public void KeyObjectTakesTheNameInKeyTxtAndTheLockStays()
	{
		string path = Path.Combine(Application.dataPath, "key.txt");
		File.WriteAllText(path, "not the key");
		try
		{
			PlayerPrefs.SetInt("Dollar$", 250);
			Do("load Menu", "wait 0.1", "click Prev", "wait 0");
			// Whatever text key.txt holds becomes the key object's name, and since that text is
			// not the key, Unlock is still shown.
			Assert.Equal("not the key", Find<Sel_Menu>("Menu").keyObj.name);
			Assert.True(Shows("Unlock"));
		}
		finally
		{
			// The file is deleted in finally so that later tests, which expect no key.txt, never
			// see it even when an assertion fails.
			File.Delete(path);
		}
	}

	[Fact]
	public void UnlockKeyLoaderStartsAndGoesOnWithoutItsFile()
	{
		// With no key.txt present, the loader still logs its start and the menu goes on to show
		// SELECT CAR.
		Do("load Menu", "wait 0", "wait 0");
		Assert.Contains("Loader Script started", Host.Log);
		Assert.True(Shows("SELECT CAR"));
	}

	[Fact]
	public void AutoResizeScalesTheGuiToTheScreen()
	{
		(Screen.width, Screen.height) = (1600, 900);
		Fader.AutoResize(800, 600);
		// The GUI matrix scale is screen size over design size: 1600 / 800 gives 2 across and 900
		// / 600 gives 1.5 down.
		Assert.Equal(2f, GUI.matrix.m00);
		Assert.Equal(1.5f, GUI.matrix.m11);
	}

	[Fact]
	public void ObjectScaleFollowsHalfTheScreen()
	{
		(Screen.width, Screen.height) = (1600, 900);
		Do("load Race", "wait 0");
		// The backdrop scale is half the screen in x and y, 1600 / 2 and 900 / 2, with z left at
		// 1.
		Assert.Equal(new Vector3(800, 450, 1), Find<Transform>("Backdrop").localScale);
	}
}
