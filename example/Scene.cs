// Does Unity's part for the game: builds the scene in code, with every field set as the editor's
// scene would hold it, runs the frames and hands in the player's taps, keys and trigger contacts
// from typed commands. No game logic lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Scene
{
	public const float FrameTime = 0.02f;
	public readonly GameObject car;
	public readonly Material[] body, rims, mirrors;
	readonly List<GameObject> ui = new List<GameObject>();

	public Scene()
	{
		PlayerLoop.Reset();

		car = new GameObject("Player") { tag = "Player" };
		CarMain carMain = car.AddComponent<CarMain>();
		CarControl carControl = car.AddComponent<CarControl>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		WheelCollider[] wheels = new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }.Select((n, i) =>
		{
			WheelCollider w = Obj(n, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.65f, i < 2 ? 1.3f : -1.3f)).AddComponent<WheelCollider>();
			w.groundHeight = 0;
			return w;
		}).ToArray();
		carControl.wheelFL = wheels[0]; carControl.wheelFR = wheels[1]; carControl.wheelRL = wheels[2]; carControl.wheelRR = wheels[3];
		for (int i = 0; i < 4; i += 2)
		{
			AntiRollBar bar = car.AddComponent<AntiRollBar>();
			bar.WheelL = wheels[i]; bar.WheelR = wheels[i + 1];
		}
		carMain.gazPedal = Control("Gaz"); carMain.frenPedal = Control("Fren");
		carMain.sol = Control("Sol"); carMain.sag = Control("Sag");

		GameObject target = Obj("Hedef");
		Hedef hedef = target.AddComponent<Hedef>();
		hedef.hedef = target;
		hedef.yolcu = Obj("Yolcu");
		ParkKontrol[] zones = new[] { "FR", "FL", "RR", "RL", "yolcuFR", "yolcuFL", "yolcuRR", "yolcuRL" }
			.Select(n => Obj(n).AddComponent<ParkKontrol>()).ToArray();
		hedef.FR = zones[0]; hedef.FL = zones[1]; hedef.RR = zones[2]; hedef.RL = zones[3];
		hedef.yolcuFR = zones[4]; hedef.yolcuFL = zones[5]; hedef.yolcuRR = zones[6]; hedef.yolcuRL = zones[7];
		hedef.hedefPozisyonlari = Many("HedefPoz", 30, i => new Vector3(i * 50 + 100, 0, 200));
		hedef.oyuncuPozisyonlari = Many("OyuncuPoz", 30, i => new Vector3(i * 50, 0, 0));
		hedef.yolcuPozisyonlari = Many("YolcuPoz", 30, i => new Vector3(i * 50, 0, 60));
		hedef.yollar = Many("YolOku", 30, i => new Vector3());
		hedef.yolcular = Many("Yolcular", 4, i => new Vector3());
		hedef.hedefYolcular = Many("HedefYolcu", 30, i => new Vector3());
		hedef.zamanText = Label("ZamanText");
		hedef.mesafeText = Label("MesafeText");
		hedef.missionText = Label("MissionText");
		hedef.paraText = Label("ParaText");
		hedef.timeText = Label("TimeText");
		hedef.durumText = Label("DurumText");
		hedef.butunParaText = Label("ButunParaText");
		GameObject panel = UI("GorevTamamPaneli", false), minimap = UI("MiniMap"), pausePanel = UI("PausePanel", false);
		GameObject oyuncuGosterge = UI("OyuncuGosterge"), yolcuGosterge = UI("YolcuGosterge"), hedefGosterge = UI("HedefGosterge");
		hedef.gorevTamamPaneli = panel;
		hedef.next = UI("Next", false);
		hedef.restart = UI("Restart", false);
		hedef.minimap = minimap;
		hedef.yolcuGosterge = yolcuGosterge; hedef.hedefGosterge = hedefGosterge;

		Camera yakin = Cam("YakinKamera"), main = Cam("MainKamera"), tepe = Cam("TepeKamera"), ayna = Cam("ArkaAyna");
		ayna.enabled = false;
		main.gameObject.AddComponent<CamSmoothFollow>().target = car.transform;
		main.gameObject.AddComponent<CamFixTo>().target = car.transform;
		KameraManeger kameralar = new GameObject("Kameralar").AddComponent<KameraManeger>();
		kameralar.yakinKamera = yakin; kameralar.mainKamera = main; kameralar.tepeKamera = tepe; kameralar.arkaAyna = ayna;
		kameralar.yakinKameraListen = yakin.GetComponent<AudioListener>(); kameralar.mainKameraListen = main.GetComponent<AudioListener>();
		kameralar.tepeKameraListen = tepe.GetComponent<AudioListener>(); kameralar.arkaKameraListen = ayna.GetComponent<AudioListener>();
		kameralar.arkaAynaScript = Control("Ayna");
		GameObject orbit = Obj("CamManagerKamera");
		orbit.AddComponent<Camera>();
		orbit.AddComponent<SmoothFollow>();
		orbit.AddComponent<MouseOrbit>();
		orbit.AddComponent<CamManager>().target = car;

		body = new[] { new Material { name = "Govde1" }, new Material { name = "Govde2" } };
		rims = new[] { new Material { name = "Jant", color = Color.white } };
		mirrors = new[] { new Material { name = "Ayna", color = Color.white } };

		GameObject canvas = Obj("Canvas");
		GameObject menuPanel = UI("MenuPanel"), oyunIciPanel = UI("OyunIciPanel"), shop = UI("Shop", false);
		GameObject direksiyon = UI("Direksiyon"), paraYok = UI("ParaYok", false);
		AudioListener listener = main.GetComponent<AudioListener>();
		MainMenu menu = canvas.AddComponent<MainMenu>();
		menu.menuPanel = menuPanel; menu.oyunIciPanel = menu.oyunIciUI = oyunIciPanel; menu.MiniMapPanel = minimap;
		menu.camereAListener = listener; menu.arabaMaterial = body[0]; menu.carMain = carMain; menu.hedefScript = hedef;
		menu.oyuncuGosterge = oyuncuGosterge; menu.yolcuGosterge = yolcuGosterge; menu.hedefGosterge = hedefGosterge;
		menu.shopEkrani = shop;

		UIoyunIci oyunIci = canvas.AddComponent<UIoyunIci>();
		oyunIci.carMain = carMain; oyunIci.pausePanel = pausePanel; oyunIci.anaMenu = menuPanel; oyunIci.shopPanel = shop;
		oyunIci.direksiyon = direksiyon; oyunIci.MiniMapPanel = minimap; oyunIci.camereAListener = listener; oyunIci.hedefScript = hedef;
		oyunIci.oyuncuGosterge = oyuncuGosterge; oyunIci.yolcuGosterge = yolcuGosterge; oyunIci.hedefGosterge = hedefGosterge;
		oyunIci.kontrolSecimPanel = UI("KontrolSecimPanel", false); oyunIci.oyunIciPanel = oyunIciPanel;

		UIYonetim yonetim = canvas.AddComponent<UIYonetim>();
		yonetim.gorevTamamPaneli = panel; yonetim.pausedMenu = pausePanel; yonetim.hedefScript = hedef; yonetim.camereAListener = listener;
		yonetim.MiniMapPanel = minimap; yonetim.carMain = carMain; yonetim.direksiyon = direksiyon; yonetim.levelTextObje = UI("LevelText");
		yonetim.oyuncuGosterge = oyuncuGosterge; yonetim.yolcuGosterge = yolcuGosterge; yonetim.hedefGosterge = hedefGosterge;

		UpgradeManager upgrade = canvas.AddComponent<UpgradeManager>();
		upgrade.speed2 = UI("speed2", false); upgrade.speed3 = UI("speed3", false); upgrade.speed4 = UI("speed4", false); upgrade.speed5 = UI("speed5", false);
		upgrade.acc2 = UI("acc2", false); upgrade.acc3 = UI("acc3", false); upgrade.acc4 = UI("acc4", false); upgrade.acc5 = UI("acc5", false);
		upgrade.brake2 = UI("brake2", false); upgrade.brake3 = UI("brake3", false); upgrade.brake4 = UI("brake4", false); upgrade.brake5 = UI("brake5", false);
		upgrade.UpgradePabel = UI("UpgradePanel", false); upgrade.UpgradeAccPabel = UI("UpgradeAccPanel", false);
		upgrade.UpgradeBrakePabel = UI("UpgradeBrakePanel", false); upgrade.parayokEkrani = paraYok;

		RenkManager renk = canvas.AddComponent<RenkManager>();
		renk.arabaMaterial = body; renk.jantlar = rims; renk.aynalar = mirrors;
		renk.RenkSatisEkrani = UI("RenkSatisEkrani", false); renk.parayokEkrani = paraYok;
		renk.siyahEtiket = UI("SiyahEtiket"); renk.acikmavimaviEtiket = UI("AcikMaviEtiket"); renk.griEtiket = UI("GriEtiket");
		renk.yesilEtiket = UI("YesilEtiket"); renk.pembeEtiket = UI("PembeEtiket"); renk.kirmiziEtiket = UI("KirmiziEtiket");

		MusicBox music = Obj("MusicBox").AddComponent<MusicBox>();
		music.Tracklist = new List<AudioClip> { Clip("Track1", 6), Clip("Track2", 9), Clip("Track3", 4) };
		SoundController sound = Obj("SoundController").AddComponent<SoundController>();
		sound.click = Clip("click", 0.1f); sound.coin = Clip("coin", 0.5f); sound.zafer = Clip("zafer", 1);

		UI("Logo").AddComponent<Logo>();
		UI("Yoket").AddComponent<Yoket>();
		Obj("LevelManeger").AddComponent<LevelManeger>();
		Obj("Rpt").AddComponent<Rpt>();
	}

	static GameObject Obj(string name, Vector3 position = default(Vector3))
	{
		GameObject o = new GameObject(name);
		o.transform.position = position;
		return o;
	}

	GameObject UI(string name, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		ui.Add(o);
		return o;
	}

	static GameObject[] Many(string name, int count, Func<int, Vector3> position)
	{
		return Enumerable.Range(0, count).Select(i => Obj(name + i, position(i))).ToArray();
	}

	static Text Label(string name) { return Obj(name).AddComponent<Text>(); }
	static UIControl Control(string name) { return Obj(name).AddComponent<UIControl>(); }

	static Camera Cam(string name)
	{
		GameObject o = Obj(name);
		o.AddComponent<AudioListener>();
		return o.AddComponent<Camera>();
	}

	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 2, 44100, false); }

	public static GameObject Named(string name)
	{
		GameObject o = PlayerLoop.Objects.FirstOrDefault(g => g.name == name);
		if (o == null) throw new ArgumentException("no object named " + name);
		return o;
	}

	// Every component of that type in the scene.
	static IEnumerable<T> All<T>() { return PlayerLoop.Objects.SelectMany(o => o.Components).OfType<T>(); }

	public static T Get<T>() { return All<T>().First(); }

	static T Part<T>(string name)
	{
		T part = Named(name).GetComponent<T>();
		if (part == null) throw new ArgumentException(name + " has no " + typeof(T).Name);
		return part;
	}

	public void Frame() { PlayerLoop.Frame(FrameTime); }

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Carries out one typed command; a wrong one gets a one-line message.</summary>
	public void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "wait": Wait(Number(w[1])); break;
				case "click": Click(w[1]); break;
				case "set":
					if (w[2] != "on" && w[2] != "off") throw new ArgumentException("say on or off");
					Named(w[1]).SetActive(w[2] == "on");
					break;
				case "press": Part<UIControl>(w[1]).OnPointerDown(new PointerEventData()); break;
				case "release": Part<UIControl>(w[1]).OnPointerUp(new PointerEventData()); break;
				case "key": Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Frame(); break;
				case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
				case "mouse": Input.axes["Mouse X"] = Number(w[1]); Input.axes["Mouse Y"] = Number(w[2]); Frame(); break;
				case "move": car.transform.position = new Vector3(Number(w[1]), car.transform.position.y, Number(w[2])); break;
				case "enter":
				case "exit":
					foreach (string zone in w.Skip(1))
						Named(zone).SendMessage(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", car.GetComponent<Collider>());
					break;
				case "show": Show(); break;
				default: throw new ArgumentException("unknown command " + w[0]);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("? " + line.Trim() + ": " + (e is IndexOutOfRangeException ? "missing argument" : (e.InnerException ?? e).Message));
		}
	}

	// A button: the public method of the scene's component of that type.
	static void Click(string button)
	{
		string[] parts = button.Split('.');
		Component c = All<Component>().FirstOrDefault(x => x.GetType().Name == parts[0]);
		if (c == null) throw new ArgumentException("no component " + parts[0]);
		MethodInfo m = c.GetType().GetMethod(parts.Length > 1 ? parts[1] : "", Type.EmptyTypes);
		if (m == null) throw new ArgumentException(parts[0] + " has no button " + (parts.Length > 1 ? parts[1] : ""));
		m.Invoke(c, null);
	}

	void Show()
	{
		Console.WriteLine("HUD: time " + Part<Text>("ZamanText").text + ", distance " + Part<Text>("MesafeText").text);
		if (Named("GorevTamamPaneli").activeSelf)
			Console.WriteLine("Mission panel: " + string.Join(", ", new[] { "DurumText", "MissionText", "TimeText", "ParaText", "ButunParaText" }.Select(n => n + " " + Part<Text>(n).text)));
		Console.WriteLine("open: " + string.Join(" ", ui.Where(o => o.activeSelf && PlayerLoop.Objects.Contains(o)).Select(o => o.name)));
		foreach (Camera c in All<Camera>())
			Console.WriteLine("camera " + c.gameObject.name + (c.enabled ? " on" : " off") + " at " + c.transform.position + ", "
				+ string.Join(" ", c.gameObject.Components.OfType<Behaviour>().Where(b => b != c).Select(b => b.GetType().Name + (b.enabled ? " on" : " off"))));
		Console.WriteLine("car " + car.transform.position + ", target " + Named("Hedef").transform.position + ", passenger " + Named("Yolcu").transform.position);
		Console.WriteLine("colours: body " + body[0].color + " / " + body[1].color + ", rim " + rims[0].color + ", mirror " + mirrors[0].color);
		foreach (WheelCollider wc in All<WheelCollider>())
			Console.WriteLine(wc.gameObject.name + ": torque " + wc.motorTorque + ", brake " + wc.brakeTorque + ", steer " + wc.steerAngle);
		CarMain carMain = car.GetComponent<CarMain>();
		Console.WriteLine("control: " + (carMain.direksiyonMu ? "steering wheel" : carMain.butonkontol ? "buttons" : carMain.acceleratorKontrol ? "tilt" : "none"));
		MusicBox music = Get<MusicBox>();
		Console.WriteLine("music: track " + music.Track + " \"" + music.Title + "\"" + (music.isPlaying ? " playing" : " stopped") + ", mode " + music.Mode);
		Console.WriteLine("money " + GameData.ParaGoster() + ", level " + GameData.AnlikGorev() + ", upgrades speed " + PlayerPrefs.GetInt("upgradeLevel", 0)
			+ " acc " + PlayerPrefs.GetInt("upgradeAcc", 0) + " brake " + PlayerPrefs.GetInt("upgradeBrake", 0));
	}
}
