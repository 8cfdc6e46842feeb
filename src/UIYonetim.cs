/*
 * Handles the level-complete and pause panel buttons. Next and Restart close both panels, set
 * Time.timeScale back to 1, clear the Hedef static flags, show the minimap and player marker
 * again, and call hedefScript's reset methods. Elite, Italy and USA each open a store page with
 * Application.OpenURL.
 */
using UnityEngine;

public class UIYonetim : MonoBehaviour {



	public GameObject gorevTamamPaneli;
	public GameObject pausedMenu;
	public Hedef hedefScript ;

	public AudioListener camereAListener ;

	public GameObject MiniMapPanel;
	public GameObject oyuncuGosterge;
	public GameObject yolcuGosterge;
	public GameObject hedefGosterge;

	public CarMain carMain;

	public GameObject direksiyon;

	public GameObject levelTextObje;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

		if (Input.GetKeyDown(KeyCode.Escape))
		{

		}

	}

	/// <summary>
	/// Unlike Restart, this does not call YolcuYerlestir or restore a control mode, and hedefSayac
	/// is zeroed before HedefGoster rather than before OyuncuYerlestir.
	/// </summary>
	public void Next()
	{
		Hedef.BannerGizle();
		// Deactivating and then reactivating the object in the same call runs its components'
		// OnDisable and OnEnable again, restarting whatever starts there.
		levelTextObje.SetActive(false);
		levelTextObje.SetActive(true);
		
		
		SoundController.Static.PlayClickSound();
		Time.timeScale = 1f;
		gorevTamamPaneli.SetActive(false);
		hedefScript.YolcuYenile ();
		hedefScript.OyuncuYerlestir ();
		Hedef.hedefSayac = 0;
		hedefScript.HedefGoster ();
		hedefScript.ZamaniYenile ();
		
		Hedef.kaybetti = false;
		Hedef.parkEdildi = false;
		Hedef.yolcuAlindi = false;
		pausedMenu.SetActive (false);
		
		Hedef.zamanDevam = true;
		
		// minimapi ac
		MiniMapPanel.SetActive(true);
		oyuncuGosterge.SetActive(true);
		
		
		CarMain.frenBasili = true;
		
		CarMain.frenBasili = false;

		
	}
	
	public void Restart()
	{

		Hedef.BannerGizle();

		// Pausing through PanelAcKapa clears direksiyonMu, so when all three modes are off,
		// steering is turned back on. A button or accelerator mode is left as it is.
		if(!carMain.direksiyonMu && !carMain.acceleratorKontrol && !carMain.butonkontol)
		{
			carMain.direksiyonMu = true;

		}
		
		levelTextObje.SetActive(false);
		levelTextObje.SetActive(true);
		
		
		Hedef.kaybetti = false;
		Hedef.parkEdildi = false;
		Hedef.yolcuAlindi = false;
		
		// minimapi ac
		MiniMapPanel.SetActive(true);
		oyuncuGosterge.SetActive(true);
		
		pausedMenu.SetActive (false);
		Hedef.zamanDevam = true;
		
		
		
		SoundController.Static.PlayClickSound();
		gorevTamamPaneli.SetActive(false);
		// Undoes the near-zero time scale that pausing and the main menu set.
		Time.timeScale = 1f;
		hedefScript.YolcuYenile ();
		hedefScript.YolcuYerlestir ();
		Hedef.hedefSayac = 0;
		hedefScript.OyuncuYerlestir ();
		hedefScript.ZamaniYenile ();
		hedefScript.HedefGoster ();

		
		
		
	}


	public void Elite()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.evtenix.taxinewyork");
	}

	public void Italy()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.evtenix.citydriving");

	}

	public void USA()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.evtenix.taxiitaly");

	}
}
