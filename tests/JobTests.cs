/*
 * Exercises the taxi game through a scripted scene. Each test builds a Scene, drives it with text
 * commands such as click, enter, wait, press and move, and then checks UI objects, wheel
 * colliders, saved PlayerPrefs, static game state and the lines the game writes to the console.
 * Tests cover missions and pick-ups, money, upgrades, colours, cameras, music, controls and
 * physics. Because the game keeps its progress in static fields and PlayerPrefs, every test starts
 * from the reset done in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state, so the tests run one at a time, each from a clean scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor works as per-test setup and Dispose
/// as per-test teardown.
/// </summary>
public class JobTests : IDisposable
{
	/// <summary>
	/// Collects everything the game prints, so tests can look for lines such as "[sound] coin" or
	/// "[ad] banner shown".
	/// </summary>
	readonly StringWriter said = new StringWriter();
	/// <summary>
	/// The console writer in place before the test, restored in Dispose so output capture does not
	/// leak into later tests.
	/// </summary>
	readonly TextWriter console = Console.Out;

	public JobTests()
	{
		// Points the save file at a fixed temp path and then wipes it, so level, money, upgrades
		// and colours always start from defaults.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "taxi-game-tests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		// These Hedef flags and the counter are static and outlive a scene, so a finished or
		// failed mission would otherwise carry into the next test.
		Hedef.kaybetti = Hedef.parkEdildi = Hedef.yolcuAlindi = Hedef.zamanDevam = false;
		Hedef.hedefSayac = 0;
		// Must come after the reset so that only this test's output is captured.
		Console.SetOut(said);
	}

	public void Dispose() { Console.SetOut(console); }

	// A new scene, loaded with its first frame, as the example starts it.
	static Scene Load(Action before = null)
	{
		// The before action runs after construction but before the first frame. Prefs or component
		// fields set there are therefore already in place when the scene starts.
		Scene scene = new Scene();
		if (before != null) before();
		scene.Frame();
		return scene;
	}

	static void Do(Scene scene, params string[] commands) { foreach (string c in commands) scene.Do(c); }
	/// <summary>
	/// Named finds a scene object by name. On reads activeSelf, the object's own flag, not whether
	/// its parents are active.
	/// </summary>
	static string Text(string name) { return Scene.Named(name).GetComponent<Text>().text; }
	static bool On(string name) { return Scene.Named(name).activeSelf; }
	static WheelCollider Wheel(string name) { return Scene.Named(name).GetComponent<WheelCollider>(); }
	static Vector3 At(string name) { return Scene.Named(name).transform.position; }
	static bool CameraOn(string name) { return Scene.Named(name).GetComponent<Camera>().enabled; }

	/// <summary>
	/// All four zones must be occupied for about a second (see the pick-up test), so 1.1 s is a
	/// little over the threshold. Leaving the zones afterwards lets the next call start its timing
	/// fresh.
	/// </summary>
	static void Deliver(Scene scene) { Do(scene, "enter FR FL RR RL", "wait 1.1", "exit FR FL RR RL"); }
	/// <summary>
	/// Same pattern as Deliver, but on the passenger zones.
	/// </summary>
	static void PickUp(Scene scene) { Do(scene, "enter yolcuFR yolcuFL yolcuRR yolcuRL", "wait 1.1", "exit yolcuFR yolcuFL yolcuRR yolcuRL"); }

	[Fact]
	public void MainMenuPlayStartsTheMissionAndTheOtherButtonsWork()
	{
		Scene s = Load();
		Do(s, "click MainMenu.Play");
		Assert.True(On("Shop"));
		// Play opens the Shop first; the mission HUD appears once it is closed. With a 75 s limit,
		// 2.1 s later the counter reads 73, so the test expects the shown time to round up (72.9
		// shows as 73).
		Do(s, "set Shop off", "wait 2.1");
		Assert.False(On("MenuPanel"));
		Assert.True(On("YolcuGosterge"));
		Assert.Equal("73", Text("ZamanText"));
		Do(s, "click MainMenu.Review", "click MainMenu.Facebook", "click MainMenu.Twitter", "click MainMenu.Exit");
		// The menu buttons do not open anything themselves; they print "[app] open" or "[app]
		// quit" lines, which are checked here.
		Assert.Contains("[app] open https://play.google.com/store/apps/details?id=com.example.taxigame", said.ToString());
		Assert.Contains("[app] open https://www.facebook.com/examplegamestudio", said.ToString());
		Assert.Contains("[app] open https://twitter.com/examplegamestudio", said.ToString());
		Assert.Contains("[app] quit", said.ToString());
	}

	[Fact]
	public void SceneStartPlacesTheMissionForTheSavedLevelAndTheHudCounts()
	{
		// Level 3 is saved before the first frame, so the car, target and passenger are placed for
		// that level.
		Scene s = Load(() => PlayerPrefs.SetInt("lvl", 3));
		Assert.Equal(new Vector3(100, 0, 0), s.car.transform.position);
		Assert.Equal(new Vector3(200, 0, 200), At("Hedef"));
		Assert.Equal(new Vector3(100, 0, 60), At("Yolcu"));
		Assert.True(On("YolOku2") && On("Yolcular3"));
		Assert.False(On("YolOku0") || On("Yolcular0"));
		// The car at (100,0,0) and the target at (200,0,200) are √(100²+200²) ≈ 223.6 m apart,
		// shown as "223 M".
		Assert.Equal("223 M", Text("MesafeText"));
		Do(s, "wait 1.1");
		// Before Play, 1.1 s passes and the counter still reads 75, so the clock does not run on
		// the menu.
		Assert.Equal("75", Text("ZamanText"));
		Do(s, "click MainMenu.Play", "wait 1", "move 200 190", "wait 0.02");
		Assert.Equal("74", Text("ZamanText"));
		// After moving to (200,190), the target at (200,200) is 10 m away. The timer shows 74
		// about one second after Play.
		Assert.Equal("10 M", Text("MesafeText"));
		Load();
		// The banner counter is static. The test expects it to stay at 1 after a second scene
		// loads.
		Assert.Equal(1, GoogleMobileAds.Api.BannerView.open);
	}

	[Fact]
	public void PassengerIsPickedUpAfterASecondInAllFourZones()
	{
		Scene s = Load();
		// With only three of the four zones occupied, even 1.5 s gives no pick-up.
		Do(s, "click MainMenu.Play", "enter yolcuFR yolcuFL yolcuRR", "wait 1.5");
		Assert.DoesNotContain("zafer", said.ToString());
		Do(s, "enter yolcuRL", "wait 0.5");
		Assert.DoesNotContain("zafer", said.ToString());
		// The timing starts when the fourth zone is entered: 0.5 s is not enough, 1.1 s is.
		Do(s, "wait 0.6");
		Assert.Contains("[sound] zafer", said.ToString());
		// YolcuPos moves from 1 to 2 on a pick-up, and the passenger goes to that slot's spot:
		// slot 1 at x 0, slot 2 at x 50, slot 3 at x 100.
		Assert.Equal(2, PlayerPrefs.GetInt("YolcuPos", 1));
		Assert.Equal(new Vector3(50, 0, 60), At("Yolcu"));
		Assert.True(On("HedefGosterge"));
		Assert.False(On("YolcuGosterge"));
	}

	[Fact]
	public void DeliveryPaysTheTimeLeftAndLaysOutTheNextLevel()
	{
		Scene s = Load();
		// The 80.5 s spent before Play would exceed the 75 s limit if it counted. The delivery
		// still completes, which shows the clock only runs after Play.
		Do(s, "wait 80.5", "click MainMenu.Play", "set Shop off");
		Deliver(s);
		Assert.Equal("Completed", Text("DurumText"));
		Assert.Equal("1", Text("MissionText"));
		int used = int.Parse(Text("TimeText").Replace(" s", ""));
		// Pay is ten per second left. For example, if TimeText reads "20 s", pay is (75 − 20) × 10
		// = 550.
		Assert.Equal(((75 - used) * 10).ToString(), Text("ParaText"));
		Assert.Equal((75 - used) * 10, GameData.ParaGoster());
		Assert.Equal(GameData.ParaGoster().ToString(), Text("ButunParaText"));
		Assert.Equal(2, GameData.AnlikGorev());
		Assert.True(On("GorevTamamPaneli") && On("Next") && On("HedefYolcu0") && On("YolOku1"));
		Assert.False(On("Restart") || On("MiniMap") || On("YolOku0"));
		// Level 2 puts the target at x 150, one step of 50 before level 3's x 200.
		Assert.Equal(new Vector3(150, 0, 200), At("Hedef"));
		foreach (string line in new[] { "[sound] coin", "[ad] interstitial shown", "[ad] banner shown" })
			Assert.Contains(line, said.ToString());
	}

	[Fact]
	public void RunningOutOfTimeFailsTheMission()
	{
		Scene s = Load();
		// At 75.5 s the mission has not failed yet; one more second pushes it past the limit.
		Do(s, "click MainMenu.Play", "set Shop off", "wait 75.5");
		Assert.False(On("GorevTamamPaneli"));
		Do(s, "wait 1");
		Assert.Equal("Failed", Text("DurumText"));
		// A failed mission pays nothing, shows "-", and keeps the level at 1.
		Assert.Equal("-", Text("ParaText"));
		Assert.Equal("0", Text("ZamanText"));
		Assert.True(On("GorevTamamPaneli") && On("Restart"));
		Assert.False(On("Next"));
		Assert.Equal(1, GameData.AnlikGorev());
		Assert.Equal(0, GameData.ParaGoster());
	}

	[Fact]
	public void MissionPanelNextStartsTheNextLevelAndTheStoreLinksOpen()
	{
		Scene s = Load();
		Do(s, "click MainMenu.Play", "set Shop off");
		Deliver(s);
		Do(s, "click UIYonetim.Next");
		Assert.False(On("GorevTamamPaneli"));
		Assert.True(On("MiniMap") && On("OyuncuGosterge") && On("YolcuGosterge"));
		// Next moves the car to the level-2 start, x 50. The car starts at 50 × (level − 1): level
		// 3 at 100, level 5 at 200.
		Assert.Equal(new Vector3(50, 0, 0), s.car.transform.position);
		Assert.True(Hedef.zamanDevam);
		Assert.False(Hedef.parkEdildi);
		Do(s, "click UIYonetim.Elite", "click UIYonetim.Italy", "click UIYonetim.USA");
		// Only the printed "[app] open" lines are checked for these store buttons.
		foreach (string app in new[] { "taxinewyork", "citydriving", "taxiitaly" })
			Assert.Contains("[app] open https://play.google.com/store/apps/details?id=com.evtenix." + app, said.ToString());
	}

	[Fact]
	public void PickUpAndDeliveryCarryAcrossRestartAndNext()
	{
		Scene s = Load();
		Do(s, "click MainMenu.Play", "set Shop off");
		PickUp(s);
		// Restart after a pick-up puts the passenger back in slot 1 and gives the steering-wheel
		// control back to the car.
		Do(s, "click UIYonetim.Restart");
		Assert.Equal(new Vector3(0, 0, 60), At("Yolcu"));
		Assert.Equal(1, PlayerPrefs.GetInt("YolcuPos", 1));
		Assert.True(Scene.Get<CarMain>().direksiyonMu);
		PickUp(s);
		Deliver(s);
		Do(s, "click UIYonetim.Next");
		Assert.Equal(new Vector3(50, 0, 60), At("Yolcu"));
		PickUp(s);
		// A second pick-up in level 2 advances the slot to 3, at x 100.
		Assert.Equal(3, PlayerPrefs.GetInt("YolcuPos", 1));
		Assert.Equal(new Vector3(100, 0, 60), At("Yolcu"));
		int money = GameData.ParaGoster();
		Deliver(s);
		Assert.Equal(3, GameData.AnlikGorev());
		Assert.True(GameData.ParaGoster() > money);
	}

	[Fact]
	public void EachControlSchemeSteersAndThePedalsDrive()
	{
		Scene s = Load();
		Do(s, "press Sag", "wait 0.2");
		// After 0.2 s of holding the right button, the front angle is between 10° and 12.1°, not
		// yet at the 30° that button control gives. Rear wheels never steer.
		Assert.InRange(Wheel("WheelFL").steerAngle, 10f, 12.1f);
		Assert.Equal(Wheel("WheelFL").steerAngle, Wheel("WheelFR").steerAngle);
		Assert.Equal(0f, Wheel("WheelRL").steerAngle);
		Do(s, "press Gaz", "press Fren", "wait 1");
		// Only the rear wheels drive, with 300 at base level. The brake applies 1000 to the front
		// wheels as well.
		Assert.Equal(300f, Wheel("WheelRR").motorTorque);
		Assert.Equal(0f, Wheel("WheelFL").motorTorque);
		Assert.Equal(1000f, Wheel("WheelFL").brakeTorque);
		Do(s, "release Fren", "click UIoyunIci.ButonKontrorlAc", "wait 0.02");
		Assert.Equal(0f, Wheel("WheelRL").brakeTorque);
		// In button mode, a held right button gives the full 30° within one frame.
		Assert.Equal(30f, Wheel("WheelFL").steerAngle);
		Do(s, "click UIoyunIci.AcceleratorAc", "tilt -0.5", "wait 0.02");
		// In tilt mode the angle is the tilt scaled by 30: −0.5 × 30 = −15°.
		Assert.Equal(-15f, Wheel("WheelFR").steerAngle);
		Do(s, "click UIoyunIci.DireksiyonKontrolAc", "release Sag", "press Sol", "wait 1");
		Assert.Equal(-30f, Wheel("WheelFR").steerAngle);
		Do(s, "set KontrolSecimPanel on", "click UIoyunIci.ControlSecimKapa");
		Assert.False(On("KontrolSecimPanel"));
	}

	[Fact]
	public void ControlPowerRampsWithinZeroToOne()
	{
		Scene s = Load();
		UIControl gas = Scene.Named("Gaz").GetComponent<UIControl>();
		Do(s, "press Gaz", "wait 0.2");
		// Power ramps at about 2 per second in both directions. After 0.2 s it is 0.4, after
		// another second it is held at 1, and on release it falls to 0.6 after 0.2 s and stops at
		// 0.
		Assert.Equal(0.4f, gas.guc, 3);
		Do(s, "wait 1");
		Assert.Equal(1f, gas.guc);
		Do(s, "release Gaz", "wait 0.2");
		Assert.Equal(0.6f, gas.guc, 3);
		Do(s, "wait 1");
		Assert.Equal(0f, gas.guc);
	}

	[Fact]
	public void PauseResumeMainMenuAndShop()
	{
		Scene s = Load();
		CarMain car = Scene.Get<CarMain>();
		Do(s, "click MainMenu.Play", "set Shop off", "click UIoyunIci.PanelAcKapa");
		Assert.True(On("PausePanel"));
		Assert.False(On("Direksiyon") || On("MiniMap") || On("YolcuGosterge") || car.direksiyonMu || Hedef.zamanDevam);
		// Pause sets the time scale almost to zero rather than to zero, and clears the timer text.
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.Contains("[ad] banner shown", said.ToString());
		Do(s, "wait 3");
		Assert.Equal("", Text("ZamanText"));
		Do(s, "click UIoyunIci.PanelAcKapa");
		Assert.False(On("PausePanel"));
		Assert.True(On("Direksiyon") && On("MiniMap") && On("OyuncuGosterge") && On("YolcuGosterge") && car.direksiyonMu && Hedef.zamanDevam);
		Assert.Equal(1f, Time.timeScale);
		// Choosing button control, then pausing and resuming, keeps button mode instead of going
		// back to the wheel.
		Do(s, "click UIoyunIci.ButonKontrorlAc", "click UIoyunIci.PanelAcKapa", "click UIoyunIci.PanelAcKapa");
		Assert.True(car.butonkontol);
		Assert.False(car.direksiyonMu);
		Do(s, "click UIoyunIci.AnaMenuAc");
		Assert.True(On("MenuPanel"));
		// The main menu stops the mission clock and hides the in-game panel. Opening the Shop from
		// there leaves time running at normal speed.
		Assert.False(On("OyunIciPanel") || Hedef.zamanDevam);
		Do(s, "click UIoyunIci.ShopAc");
		Assert.True(On("Shop"));
		Assert.False(On("MenuPanel"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void UpgradesCostAThousandAndShowTheirPips()
	{
		Scene s = Load(() => PlayerPrefs.SetInt("para", 3000));
		// The empty string stands for the speed track, whose objects carry no infix, for example
		// "UpgradeButon".
		foreach (string track in new[] { "", "Acc", "Brake" })
		{
			Do(s, "click UpgradeManager.Upgrade" + track + "Buton");
			Assert.True(On("Upgrade" + track + "Panel"));
			Do(s, "click UpgradeManager.Upgrade" + track + "No");
			Assert.False(On("Upgrade" + track + "Panel"));
			Do(s, "click UpgradeManager.Upgrade" + track + "Buton", "click UpgradeManager.Upgrade" + track + "Yes");
			Assert.False(On("Upgrade" + track + "Panel"));
		}
		// Three upgrades at 1000 each use up the starting 3000.
		Assert.Equal(0, GameData.ParaGoster());
		Assert.True(On("speed2") && On("acc2") && On("brake2"));
		Assert.False(On("speed3") || On("acc3") || On("brake3") || On("ParaYok"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "upgradeLevel", "upgradeAcc", "upgradeBrake" }.Select(k => PlayerPrefs.GetInt(k)));
		// With no money left, Yes shows ParaYok and leaves the level at 1.
		Do(s, "click UpgradeManager.UpgradeAccYes");
		Assert.True(On("ParaYok"));
		Assert.Equal(1, PlayerPrefs.GetInt("upgradeAcc"));
		Load();
		Assert.True(On("speed2") && On("acc2") && On("brake2"));
	}

	[Fact]
	public void UpgradeNeedsAThousandAndStopsAtFourAndEachSpeedLevelSetsThePeak()
	{
		Scene s = Load(() => PlayerPrefs.SetInt("para", 999));
		Do(s, "click UpgradeManager.UpgradeBrakeYes");
		Assert.True(On("ParaYok"));
		Assert.Equal(0, PlayerPrefs.GetInt("upgradeBrake"));
		// Level 4 is the cap. The button no longer opens the panel, and Yes neither charges nor
		// raises the level. The fifth brake pip shows.
		s = Load(() => { PlayerPrefs.SetInt("upgradeBrake", 4); PlayerPrefs.SetInt("para", 5000); });
		Do(s, "click UpgradeManager.UpgradeBrakeButon");
		Assert.False(On("UpgradeBrakePanel"));
		Do(s, "click UpgradeManager.UpgradeBrakeYes");
		Assert.Equal(5000, GameData.ParaGoster());
		Assert.Equal(4, PlayerPrefs.GetInt("upgradeBrake"));
		Assert.True(On("brake5"));
		// Peak by level from 0 to 4. Levels 0 and 1 share 3; after that each level adds 1.
		float[] peaks = { 3, 3, 4, 5, 6 };
		for (int level = 0; level <= 4; level++)
		{
			Load(() => { foreach (string k in new[] { "upgradeLevel", "upgradeAcc", "upgradeBrake" }) PlayerPrefs.SetInt(k, level); });
			Assert.Equal(peaks[level], CarControl.motorPerformancePeak);
			foreach (string pip in new[] { "speed", "acc", "brake" })
				Assert.Equal(level, Enumerable.Range(2, 4).Count(i => On(pip + i)));
		}
	}

	[Fact]
	public void TorquesGrowWithTheSpeedAccelerationAndBrakeLevels()
	{
		Scene s = Load(() => { PlayerPrefs.SetInt("upgradeLevel", 4); PlayerPrefs.SetInt("upgradeAcc", 2); PlayerPrefs.SetInt("upgradeBrake", 4); });
		Do(s, "press Gaz", "press Fren", "wait 1");
		// At speed level 4 and acceleration level 2 the rear torque is 900, against 300 at base.
		// Brake level 4 doubles the brake from 1000 to 2000.
		Assert.Equal(900f, Wheel("WheelRL").motorTorque);
		Assert.Equal(2000f, Wheel("WheelFR").brakeTorque);
	}

	[Fact]
	public void LockedBodyColourAsksAndCostsFiveHundred()
	{
		Scene s = Load(() => PlayerPrefs.SetInt("para", 500));
		Do(s, "click RenkManager.Siyah");
		Assert.True(On("RenkSatisEkrani"));
		Do(s, "click RenkManager.RenkSatisNo");
		Assert.False(On("RenkSatisEkrani"));
		Assert.Equal(500, GameData.ParaGoster());
		Do(s, "click RenkManager.Siyah", "click RenkManager.RenkSatisYes");
		// A bought colour is applied at once, and the price of 500 empties the purse.
		Assert.Equal(Color.black, s.body[1].color);
		Assert.Equal(0, GameData.ParaGoster());
		Assert.False(On("SiyahEtiket") || On("RenkSatisEkrani"));
		// At 0 money a locked colour shows ParaYok, stays locked, and leaves the body black.
		Do(s, "click RenkManager.Gri", "click RenkManager.RenkSatisYes");
		Assert.True(On("ParaYok") && On("GriEtiket"));
		Assert.False(On("RenkSatisEkrani"));
		Assert.Equal(Color.black, s.body[0].color);
		// Black is already bought, so choosing it again skips the sale screen.
		Do(s, "click RenkManager.Mavi", "click RenkManager.Siyah");
		Assert.False(On("RenkSatisEkrani"));
		Assert.Equal(Color.black, s.body[0].color);
	}

	[Fact]
	public void EveryBodyColourIsAppliedSavedAndBackAtTheNextStart()
	{
		// A null tag marks a colour that needs no purchase. The other six cost 500 each, which is
		// why the 3000 set below ends at 0.
		var colours = new (string button, string tag, int code, Color color)[] {
			("Mavi", null, 1, new Color(0, 0, 0.56f)), ("AcikMavi", "AcikMaviEtiket", 2, new Color(0, 0.63f, 0.63f)),
			("Gri", "GriEtiket", 3, Color.gray), ("Yesil", "YesilEtiket", 4, new Color(0, 0.56f, 0)),
			("Pembe", "PembeEtiket", 5, new Color(0.63f, 0, 0.63f)), ("Kirmizi", "KirmiziEtiket", 6, new Color(0.63f, 0, 0)),
			("Beyaz", null, 7, new Color(0.76f, 0.76f, 0.76f)), ("Siyah", "SiyahEtiket", 8, Color.black), ("Sari", null, 0, new Color(0.8f, 0.8f, 0)) };
		// Set once, before the loop. Prefs persist across the Loads below, so money and unlocked
		// colours carry from one colour to the next.
		PlayerPrefs.SetInt("para", 3000);
		foreach (var c in colours)
		{
			Scene s = Load();
			Do(s, "click RenkManager." + c.button);
			if (c.tag != null)
			{
				Assert.True(On("RenkSatisEkrani"));
				Do(s, "click RenkManager.RenkSatisYes");
				Assert.False(On(c.tag));
			}
			Assert.Equal(c.code, PlayerPrefs.GetInt("sonRenk"));
			// Reloading checks that the sonRenk code brings the colour back on both body materials
			// and that the bought lock stays open.
			s = Load();
			Assert.Equal(c.color, s.body[0].color);
			Assert.Equal(c.color, s.body[1].color);
			if (c.tag != null) Assert.False(On(c.tag));
		}
		Assert.Equal(0, GameData.ParaGoster());
	}

	[Fact]
	public void RimAndMirrorColours()
	{
		Scene s = Load();
		string[] names = { "Siyah", "Mavi", "AcikMavi", "Gri", "Yesil", "Pembe", "Kirmizi", "Beyaz", "Sari" };
		Color[] rims = { Color.black, Color.blue, Color.cyan, Color.grey, Color.green, Color.magenta, Color.red, Color.white, Color.yellow };
		string[] mirrorButtons = { "SiyahAyna", "Maviaynalar", "Acikaynalar", "Griaynalar", "Yesilaynalar", "Pembeaynalar", "Kirmiziaynalar", "Beyazaynalar", "Sariaynalar" };
		// Mirror colours match the rim colours but are half transparent.
		Color[] mirrors = { new Color(0, 0, 0, 0.5f), new Color(0, 0, 1, 0.5f), new Color(0, 1, 1, 0.5f), new Color(0.5f, 0.5f, 0.5f, 0.5f),
			new Color(0, 1, 0, 0.5f), new Color(1, 0, 1, 0.5f), new Color(1, 0, 0, 0.5f), new Color(1, 1, 1, 0.5f), new Color(1, 1, 0, 0.5f) };
		for (int i = 0; i < names.Length; i++)
		{
			Do(s, "click RenkManager." + names[i] + "Jant", "click RenkManager." + mirrorButtons[i]);
			Assert.Equal(rims[i], s.rims[0].color);
			Assert.Equal(mirrors[i], s.mirrors[0].color);
		}
	}

	[Fact]
	public void CameraButtonCyclesFourViewsAndTheMirrorReturns()
	{
		Scene s = Load();
		CamSmoothFollow smooth = Scene.Get<CamSmoothFollow>();
		CamFixTo fix = Scene.Get<CamFixTo>();
		Assert.True(CameraOn("MainKamera") && smooth.enabled);
		Assert.False(fix.enabled || CameraOn("YakinKamera") || CameraOn("TepeKamera"));
		// Each press moves through a four-step cycle: follow camera, close camera, fixed main
		// camera, top camera, then back to follow.
		Do(s, "click KameraManeger.KameraDegistir");
		Assert.True(CameraOn("YakinKamera"));
		Assert.False(CameraOn("MainKamera"));
		s.car.transform.rotation = Quaternion.Euler(0, 90, 0);
		Do(s, "click KameraManeger.KameraDegistir", "move 10 0", "wait 0.02");
		Assert.True(CameraOn("MainKamera") && fix.enabled);
		Assert.False(smooth.enabled || CameraOn("YakinKamera"));
		// With the car turned 90° and moved to (10,0), the fixed camera sits 5 back along the
		// car's forward axis and 2 up, at (5,2,0), and copies the car's rotation.
		Assert.Equal(0, Vector3.Distance(new Vector3(5, 2, 0), At("MainKamera")), 3);
		Assert.Equal(s.car.transform.rotation, Scene.Named("MainKamera").transform.rotation);
		// Holding Ayna swaps to the rear camera and its audio listener. Releasing it returns to
		// the fixed main camera.
		Do(s, "press Ayna", "wait 0.02");
		Assert.True(CameraOn("ArkaAyna") && Scene.Named("ArkaAyna").GetComponent<AudioListener>().enabled);
		Assert.False(CameraOn("MainKamera"));
		Do(s, "release Ayna", "wait 0.02");
		Assert.False(CameraOn("ArkaAyna"));
		Assert.True(CameraOn("MainKamera") && fix.enabled);
		Do(s, "click KameraManeger.KameraDegistir");
		Assert.True(CameraOn("TepeKamera") && Scene.Named("TepeKamera").GetComponent<AudioListener>().enabled);
		Assert.False(CameraOn("MainKamera"));
		Do(s, "click KameraManeger.KameraDegistir", "wait 5");
		Assert.True(CameraOn("MainKamera") && smooth.enabled);
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 5, 0), At("MainKamera")), 1);
	}

	[Fact]
	public void CKeyCyclesFollowOrbitAndStillCamera()
	{
		// Setting dist before the first frame gives the follow camera a 6-unit distance, placing
		// it at (0,2,−6) behind the car at the origin.
		Scene s = Load(() => Scene.Get<CamManager>().dist = 6);
		SmoothFollow follow = Scene.Named("CamManagerKamera").GetComponent<SmoothFollow>();
		MouseOrbit orbit = Scene.Named("CamManagerKamera").GetComponent<MouseOrbit>();
		Do(s, "wait 5");
		Assert.Equal(2f, follow.height);
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 2, -6), At("CamManagerKamera")), 1);
		Do(s, "key C", "mouse 6 0");
		Assert.True(orbit.enabled);
		Assert.False(follow.enabled);
		// In orbit mode, mouse movement swings the camera around the car at the same 6 units, so
		// it leaves the straight-behind z of −6.
		Assert.Equal(6f, Vector3.Distance(s.car.transform.position, At("CamManagerKamera")), 3);
		Assert.True(At("CamManagerKamera").z > -5.9);
		Do(s, "key C");
		Vector3 still = At("CamManagerKamera");
		// In the third mode no camera script runs, so the camera stays where it was while the car
		// moves.
		Do(s, "move 30 30", "wait 1");
		Assert.False(orbit.enabled || follow.enabled);
		Assert.Equal(still, At("CamManagerKamera"));
		Do(s, "key C");
		Assert.True(follow.enabled);
	}

	[Fact]
	public void MusicPlaysMovesOnTogglesAndSetsTheVolume()
	{
		Scene s = Load(() => Scene.Get<MusicBox>().Mode = MusicBox.PlayMode.Normal);
		MusicBox music = Scene.Get<MusicBox>();
		AudioSource[] sources = Scene.Named("MusicBox").Components.OfType<AudioSource>().ToArray();
		Assert.Equal("Track1", music.Title);
		Assert.True(music.isPlaying);
		// NextTrack starts the new track while the old one fades. Half a second in, both sources
		// play; a second later only one does.
		Do(s, "wait 1.5", "click MusicBox.NextTrack", "wait 0.5");
		Assert.Equal("Track2", music.Title);
		Assert.True(sources.All(a => a.isPlaying));
		Do(s, "wait 1");
		Assert.Single(sources, a => a.isPlaying);
		// Tracks also advance on their own. By this point Track3 is playing without a click.
		Do(s, "wait 7");
		Assert.Equal("Track3", music.Title);
		Do(s, "click MusicBox.Toggle", "wait 1.5");
		Assert.False(music.isPlaying || sources.Any(a => a.isPlaying));
		Do(s, "click MusicBox.Toggle", "wait 0.1");
		Assert.True(music.isPlaying);
		music.Volume = 0.5f;
		// Setting Volume sets the volume of every source.
		Assert.All(sources, a => Assert.Equal(0.5f, a.volume));
	}

	[Fact]
	public void MusicLoopsKeepsOrderAndShufflesWithoutRepeats()
	{
		Scene s = Load(() => Scene.Get<MusicBox>().Mode = MusicBox.PlayMode.Loop);
		MusicBox music = Scene.Get<MusicBox>();
		// Loop mode keeps repeating Track1 after 12 s.
		Do(s, "wait 12");
		Assert.Equal("Track1", music.Title);
		Assert.True(music.isPlaying);
		music.Mode = MusicBox.PlayMode.Normal;
		var heard = new List<string>();
		for (int i = 0; i < 3; i++) { Do(s, "click MusicBox.NextTrack", "wait 1.5"); heard.Add(music.Title); }
		// Normal order wraps from Track3 back to Track1.
		Assert.Equal(new[] { "Track2", "Track3", "Track1" }, heard);
		music.Mode = MusicBox.PlayMode.Shuffle;
		heard.Clear();
		for (int i = 0; i < 9; i++) { Do(s, "click MusicBox.NextTrack", "wait 1.5"); heard.Add(music.Title); }
		// Shuffle plays each of the three tracks once per group of three, and never the same track
		// twice in a row, even across groups.
		for (int i = 0; i < 9; i += 3) Assert.Equal(3, heard.Skip(i).Take(3).Distinct().Count());
		for (int i = 1; i < 9; i++) Assert.NotEqual(heard[i - 1], heard[i]);
	}

	[Fact]
	public void AntiRollBarPushesTheMoreCompressedSideUpAndTheOtherDown()
	{
		Scene s = Load();
		Rigidbody body = s.car.GetComponent<Rigidbody>();
		// Raising only the front-left wheel's ground contact compresses that side. The bar then
		// pushes up at that wheel by more than 1000 and down on the other front wheel.
		Wheel("WheelFL").groundHeight = 0.1f;
		Do(s, "wait 0.02");
		Assert.Equal(4, body.forces.Count);
		Assert.True(body.forces[0].force.y > 1000 && body.forces[1].force.y < -1000);
		Assert.Equal(At("WheelFL"), body.forces[0].position);
		Assert.Equal(Vector3.up * 0, body.forces[2].force);
		// A null ground height leaves that wheel without contact, so one force fewer is applied
		// and the first force is the one at the front-right wheel.
		Wheel("WheelFL").groundHeight = null;
		Do(s, "wait 0.02");
		Assert.Equal(3, body.forces.Count);
		Assert.Equal(At("WheelFR"), body.forces[0].position);
		Assert.True(body.forces[0].force.y > 0);
	}

	[Fact]
	public void LogoGoesAfterTwoSecondsAndYoketHidesAfterTen()
	{
		Scene s = Load();
		// The logo is destroyed between 1.9 s and 2.1 s; Yoket is hidden between 9.9 s and 10.1 s.
		Do(s, "wait 1.9");
		Assert.NotNull(GameObject.Find("Logo"));
		Do(s, "wait 0.2");
		Assert.Null(GameObject.Find("Logo"));
		Do(s, "wait 7.8");
		Assert.True(On("Yoket"));
		Do(s, "wait 0.2");
		Assert.False(On("Yoket"));
	}

	[Fact]
	public void LevelManegerJumpsToALevelOrWipesTheSave()
	{
		Load(() => { var lm = Scene.Get<LevelManeger>(); lm.bolumAtla = true; lm.atlanilacakBolum = 5; });
		Assert.Equal(5, GameData.AnlikGorev());
		Assert.Equal(new Vector3(200, 0, 0), GameObject.Find("Player").transform.position);
		// Money added here is saved, so the next load shows whether sifirla clears it along with
		// the level.
		GameData.ParaEkle(700);
		Load(() => Scene.Get<LevelManeger>().sifirla = true);
		Assert.Equal(0, GameData.ParaGoster());
		Assert.Equal(1, GameData.AnlikGorev());
	}

	[Fact]
	public void RptHandsItsStartAndUpdateToTheEngine()
	{
		// The counter is static and would otherwise keep calls from earlier tests.
		RptEngine.Rpt1.updates = 0;
		Scene s = Load();
		Do(s, "wait 1");
		Assert.True(RptEngine.Rpt1.started);
		Assert.Equal(51, RptEngine.Rpt1.updates);
	}
}
