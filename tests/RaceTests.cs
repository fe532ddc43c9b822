/*
 * Starts each race from the Menu on the free car, as a player would, then checks the countdown,
 * driving, clock, records, pause menu, checkpoints, camera, dashboard, damage, pickups, spawn
 * zones and zone text. StartRace leaves the spawned car in a static field that later steps read.
 * Timer is looked up afresh each time, so it always refers to the one on the current Finish
 * object. Timing checks rest on the countdown releasing the car and clock about four seconds after
 * the race loads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 18 to 34: the race, started as a player starts it (Menu, OK on the free car).</summary>
public class RaceTests : Play
{
	/// <summary>
	/// Holds the car from the last StartRace; after a reload or crash it is expected to test false
	/// as a destroyed object.
	/// </summary>
	static GameObject car;

	static void StartRace(string countdown = "wait 0")
	{
		// The countdown argument runs before the car is looked up, so a caller can hold throttle
		// from the start or skip ahead in time.
		Do("load Menu", "wait 0", "click OK", countdown);
		car = GameObject.Find("Car(Clone)");
	}

	static Timer Timer => Find<Timer>("Finish");

	/// <summary>
	/// Compass heading in degrees from one point to another, 0 to 360, with +z as 0 and +x as 90.
	/// For example, from the origin to (-1, 0, 0), Atan2(-1, 0) is -90 degrees, and adding 360
	/// gives 270.
	/// </summary>
	static float Yaw(Vector3 from, Vector3 to) => (float)((Math.Atan2(to.x - from.x, to.z - from.z) * 180 / Math.PI + 360) % 360);

	[Fact]
	public void EachRaceStartAddsOneToThePlayCounter()
	{
		StartRace();
		Assert.Equal(1, PlayerPrefs.GetInt("NumGiocate"));
		Do("load Race", "wait 0");
		// Every Race load adds one to NumGiocate, not only the first after the menu.
		Assert.Equal(2, PlayerPrefs.GetInt("NumGiocate"));
	}

	[Fact]
	public void CountdownShowsThreeTwoOneGoThenReleasesTheCar()
	{
		StartRace();
		Drivetrain drivetrain = car.GetComponent<Drivetrain>();
		foreach (string step in new[] { "3", "2", "1", "GO!" })
		{
			Assert.True(Shows(step));
			Assert.False(drivetrain.CanGO);
			// Each countdown step lasts one second and the car stays held through GO!; after four
			// seconds GO! is gone and CanGO is true.
			Do("wait 1");
		}
		Assert.False(Shows("GO!"));
		Assert.True(drivetrain.CanGO);
	}

	[Fact]
	public void ThrottleSpeedsTheCarUpOnlyAfterGo()
	{
		StartRace("axis Vertical 1");
		Drivetrain drivetrain = car.GetComponent<Drivetrain>();
		Do("wait 3.5");
		// Throttle has been held since the load, yet speed is still 0 at 3.5 s because the car is
		// not released until about 4 s.
		Assert.Equal(0, drivetrain.MagnVel);
		Do("wait 1.5");
		float speed = car.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
		Assert.True(speed > 20);
		// MagnVel is the body's speed in m/s times 3.6, rounded to whole km/h.
		Assert.Equal((int)Math.Round(speed), drivetrain.MagnVel);
		float rpm = drivetrain.rpm;
		Do("wait 1");
		Assert.True(drivetrain.rpm > rpm);
	}

	[Fact]
	public void ClockRunsAfterGoAndStopsAtAFinishThatFollowsCp2()
	{
		StartRace("wait 3.9");
		// The clock reads 0 until release at about 4 s; by 5.0 s it is past 0.9.
		Assert.Equal(0, Timer.pastTime);
		Do("wait 1.1");
		Assert.True(Shows("Time elapsed\n" + Timer.pastTime) && Timer.pastTime > 0.9f);
		Do("enter Finish");
		// Crossing Finish before CP1 and CP2 does not stop the clock; only the full order does,
		// after which it stays frozen.
		Assert.False(Timer.isFinished);
		Do("enter CP1", "enter CP2", "enter Finish");
		Assert.True(Timer.isFinished);
		float time = Timer.pastTime;
		Do("wait 1");
		Assert.Equal(time, Timer.pastTime);
		// Closing the finish dialog and returning to the menu leaves no race paused or open for
		// the next test.
		Do("click OK", "click TO MENU");
	}

	[Fact]
	public void FastFinishStoresTheRecordAndNameAndASlowerOneDoesNot()
	{
		StartRace("wait 4.5");
		Do("enter CP1", "enter CP2", "enter Finish");
		float best = Timer.pastTime;
		Assert.True(Shows("New record! You completed the race in " + best + " seconds."));
		Do("type Ann", "press Return", "wait 0");
		// The first finish beats no stored time, so it becomes the record under BestTime96
		// together with the typed name.
		Assert.Equal(best, PlayerPrefs.GetFloat("BestTime96"));
		Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
		Assert.False(Shows("Ann"));
		Do("click OK", "click PLAY AGAIN", "wait 5");
		Assert.True(Shows("Best Time\nTime: " + best + "\nName: Ann"));
		Do("enter CP1", "enter CP2", "enter Finish");
		Assert.True(Shows("You completed the race in " + Timer.pastTime + " seconds!"));
		// The second run, restarted with PLAY AGAIN, must be slower than the first, so its time is
		// shown and the record is left unchanged.
		Assert.Equal(best, PlayerPrefs.GetFloat("BestTime96"));
		Do("click OK", "click TO MENU");
	}

	[Fact]
	public void EscapePausesAndTheMenuResumesReplaysOrLeaves()
	{
		StartRace("wait 5");
		Do("press Escape");
		// Pause sets timeScale to 0 and pauses audio, and the clock holds still through a
		// one-second wait.
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(Shows("RETURN") && Shows("TO MENU") && Shows("PLAY AGAIN"));
		float time = Timer.pastTime;
		Do("wait 1");
		Assert.Equal(time, Timer.pastTime);
		Do("click RETURN", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Timer.pastTime > time);
		Do("press Escape", "click PLAY AGAIN");
		// PLAY AGAIN replaces the car and leaves timeScale back at 1 even though it was chosen
		// while paused.
		Assert.False(car);
		Assert.True(GameObject.Find("Car(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Do("press Escape", "click TO MENU");
		Assert.Equal("Intro", Host.LevelName);
	}

	[Fact]
	public void CarMarksCheckpointsAndMovesTheTargetOnButOtherTagsDoNothing()
	{
		StartRace();
		// A non-car collider entering CP1 leaves its tag alone.
		GameObject.Find("CP1").SendMessage("OnTriggerEnter", Find<Collider>("Reverse"));
		Assert.Equal("CheckOfPoint", GameObject.Find("CP1").tag);
		Do("enter CP1", "enter Marker");
		Assert.Equal("Checked", GameObject.Find("CP1").tag);
		// Only the entered checkpoint turns Checked; CP2 keeps its tag until the car reaches it.
		Assert.Equal("CheckOfPoint", GameObject.Find("CP2").tag);
		Assert.Equal("Checked", GameObject.Find("Marker").tag);
	}

	[Fact]
	public void WrongWayShowsAbove40InsideReverseAndThePointerFacesTheCheckpoint()
	{
		StartRace("wait 4");
		Do("axis Vertical 1", "enter Reverse", "wait 1");
		// The car is released at 4 s, so after one second under full throttle it is at or under 40
		// and no warning shows; a second later it is faster and the warning appears.
		Assert.True(car.GetComponent<Drivetrain>().MagnVel <= 40);
		Assert.False(Shows("GuiText Wrong way"));
		Do("wait 1");
		Assert.True(Shows("GuiText Wrong way"));
		Do("exit Reverse");
		Assert.False(Shows("GuiText Wrong way"));
		// After leaving Reverse, the car's yaw matches the heading from the car to CP1, to two
		// decimals.
		Assert.Equal(Yaw(car.transform.position, Find<Transform>("CP1").position), car.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void ArrowFollowsItsTargetAtItsDistanceAndLooksAtIt()
	{
		StartRace("wait 3");
		Transform arrow = Find<Transform>("Arrow"), target = Find<Transform>("TargetDirectionalArrow");
		Assert.Equal(10, (target.position - arrow.position).magnitude, 2);
		// The arrow keeps 10 units from its target and a yaw of 90, so the target lies along +x
		// from it.
		Assert.Equal(90, arrow.eulerAngles.y, 0);
	}

	[Fact]
	public void CameraKeysPickATargetToFollowAndSixOrbitsWithTheMouse()
	{
		StartRace();
		Transform camera = Find<Transform>("Main Camera"), top = Find<Transform>("Camera target 05");
		Do("press 5", "wait 2");
		Assert.Same(top, Find<SpringFollowCameraGeneric>("Main Camera").target);
		// Key 5 follows Camera target 05 and, after 2 s, holds 5.17 up and 13.05 behind it in z,
		// facing it.
		Assert.Equal(5.17f, camera.position.y, 2);
		Assert.Equal(top.position.z - 13.05f, camera.position.z, 2);
		Assert.Equal(Yaw(camera.position, top.position), camera.eulerAngles.y, 1);
		Do("press 6", "axis Mouse X 1", "wait 0.5");
		Assert.Equal(5.04f, (Find<Transform>("Camera target 01").position - camera.position).magnitude, 3);
		// Key 6 with Mouse X at 1 for half a second orbits Camera target 01 at 5.04 units,
		// reaching a yaw of 31 × 3.6 = 111.6 degrees.
		Assert.Equal(31 * 3.6f, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void SecondCameraIsFoundOnStart()
	{
		StartRace();
		Assert.Same(GameObject.Find("Camera2"), Find<SwitchCamera>("Cameras").Cam2);
	}

	[Fact]
	public void SpeedometerShowsKmhAndTurnsBothNeedles()
	{
		StartRace();
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 25);
		Do("wait 0");
		// 25 m/s times 3.6 is 90 km/h; the speed needle turns 90 degrees, and the rpm needle turns
		// rpm / 44.
		Assert.True(Shows("90 Kmh"));
		Assert.Equal(90, Find<Transform>("SpeedNeedle").localEulerAngles.z, 2);
		Assert.Equal(car.GetComponent<Drivetrain>().rpm / 44, Find<Transform>("RpmNeedle").localEulerAngles.z, 2);
	}

	[Fact]
	public void HardImpactsCostHealthAndBelowZeroDestroyTheCar()
	{
		StartRace();
		CarDamage damage = car.GetComponent<CarDamage>();
		Do("hit 10");
		// An impact of 10 costs nothing, one of 15 drops health from 100 to 70, and one of 40
		// destroys the car.
		Assert.Equal(100, damage.carHealth);
		Do("hit 15");
		Assert.Equal(70, damage.carHealth);
		Do("hit 40");
		Assert.False(car);
	}

	[Fact]
	public void PickupsFaceTheCameraAndTheCarTakesThemOnceWithTheirMoney()
	{
		StartRace();
		Transform money = Find<Transform>("Money");
		Assert.Equal(Yaw(money.position, Find<Transform>("Main Camera").position), money.eulerAngles.y, 1);
		// Money entered twice still pays once: the total is 100. Its renderer is hidden at once,
		// and the object is destroyed within 1.1 s.
		Do("enter Money", "enter Money", "enter Tire");
		Assert.True(money.GetComponent<AudioSource>().isPlaying && Find<AudioSource>("Tire").isPlaying);
		Assert.False(money.GetComponent<Renderer>().enabled);
		Do("wait 1.1");
		Assert.False(money);
		Assert.Equal(100, PlayerPrefs.GetInt("Dollar$"));
	}

	[Fact]
	public void SpawnZoneSpawnsOnTimeWhileTheCarIsInsideAndCopiesExpire()
	{
		StartRace();
		int Cones() => Host.Objects.Count(o => o.name == "Cone(Clone)");
		Do("enter SpawnZone", "enter SpawnZone");
		// Entering twice still spawns one cone, and another comes every 2 s while the car is
		// inside.
		Assert.Equal(1, Cones());
		Do("wait 2");
		Assert.Equal(2, Cones());
		// A Tire leaving does not count as the car leaving. By 3 s the first cone has expired,
		// leaving one, and spawning goes on, so by 4 s there are two again.
		GameObject.Find("SpawnZone").SendMessage("OnTriggerExit", Find<Collider>("Tire"));
		Do("wait 1");
		Assert.Equal(1, Cones());
		Do("wait 1");
		Assert.Equal(2, Cones());
		Do("exit SpawnZone", "enter SpawnZone", "wait 2");
		Assert.Equal(3, Cones());
		// Once the car leaves, spawning stops and every copy expires within 3.5 s.
		Do("exit SpawnZone", "wait 3.5");
		Assert.Equal(0, Cones());
	}

	[Fact]
	public void EachActorAppearsAtOneOfItsSpawnPoints()
	{
		StartRace();
		for (int i = 1; i <= 11; i++)
		{
			Vector3 at = GameObject.Find("Actor " + i + "(Clone)").transform.position;
			// Each of the 11 actors stands exactly at its a or b point.
			Assert.Contains(at, new[] { Find<Transform>("Actor " + i + "a").position, Find<Transform>("Actor " + i + "b").position });
		}
	}

	[Fact]
	public void ZoneTextShowsWhileTheCarIsInside()
	{
		StartRace();
		Do("enter Tunnel");
		Assert.True(Shows("Tunnel"));
		Do("exit Tunnel");
		Assert.False(Shows("Tunnel"));
	}
}
