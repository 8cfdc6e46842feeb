/*
 * Handles in-game UI. The three control-mode buttons each set exactly one of CarMain's
 * direksiyonMu, butonkontol and acceleratorKontrol. PanelAcKapa toggles pause, and AnaMenuAc and
 * ShopAc replace the in-game panel with the menu or the shop. Pausing clears direksiyonMu, hides
 * direksiyon, the minimap and the markers, and drops Time.timeScale to 0.000001. Resuming restores
 * a scale of 1 and turns steering back on when no mode is left on. Start hides the minimap and
 * markers until a handler shows them.
 */
using UnityEngine;

public class UIoyunIci : MonoBehaviour {


	public CarMain carMain;
	public GameObject pausePanel;

	public GameObject anaMenu;
	public GameObject shopPanel;

	public GameObject direksiyon;

	public GameObject MiniMapPanel;
	public GameObject oyuncuGosterge;
	public GameObject yolcuGosterge;
	public GameObject hedefGosterge;

	public AudioListener camereAListener ;
	public Hedef hedefScript ;

	public GameObject kontrolSecimPanel;
	public GameObject oyunIciPanel;
	// Use this for initialization
	void Start () {

		MiniMapPanel.SetActive(false);
		oyuncuGosterge.SetActive(false);
		yolcuGosterge.SetActive(false);
		hedefGosterge.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void DireksiyonKontrolAc()
	{
		SoundController.Static.PlayClickSound();

		carMain.direksiyonMu = true;
		carMain.butonkontol = false;
		carMain.acceleratorKontrol = false;
	}

	public void ButonKontrorlAc()
	{
		SoundController.Static.PlayClickSound();

		carMain.direksiyonMu = false;
		carMain.butonkontol = true;
		carMain.acceleratorKontrol = false;

		
	}





	public void PanelAcKapa()
	{
		
		
		SoundController.Static.PlayClickSound();
		
		
		// activeSelf reads only this object's own flag, so the branch follows the last SetActive
		// call on pausePanel even when a parent is hidden.
		if(pausePanel.activeSelf == true)
		{
			Hedef.zamanDevam = true;

			Time.timeScale = 1;
			
			
			// All three flags are off only when steering was the active mode before pausing,
			// because pausing clears only direksiyonMu. Button and accelerator modes come through
			// pause unchanged.
			if(!carMain.direksiyonMu && !carMain.acceleratorKontrol && !carMain.butonkontol)
			{
				carMain.direksiyonMu = true;
				
			}
			
			direksiyon.SetActive(true);

			pausePanel.SetActive(false);
			
			
			Hedef.BannerGizle();
			
			
			MiniMapPanel.SetActive(true);
			oyuncuGosterge.SetActive(true);
			
			hedefScript.HedefGosterTekrar();
			
			
		}
		else
		{
			
			// Clearing direksiyonMu here is what the resume branch above relies on to restore
			// steering.
			if(carMain.direksiyonMu == true)
			{
				carMain.direksiyonMu = false;
			}
			Hedef.BannerGoster();
			Hedef.zamanDevam = false;
			
			
			pausePanel.SetActive(true);
			direksiyon.SetActive(false);
			
			
			// This is a tiny nonzero scale rather than 0. Code driven by Time.deltaTime, such as
			// UIControl's ramp, then advances by about a millionth of real time.
			Time.timeScale = 0.000001f;
			
			
			MiniMapPanel.SetActive(false);
			oyuncuGosterge.SetActive(false);
			yolcuGosterge.SetActive(false);
			hedefGosterge.SetActive(false);
			
		}
	}

	public void AcceleratorAc()
	{
		SoundController.Static.PlayClickSound();

		carMain.direksiyonMu = false;
		carMain.butonkontol = false;
		carMain.acceleratorKontrol = true;
	}


	public void AnaMenuAc()
	{
		Hedef.BannerGizle();
		oyunIciPanel.SetActive(false);
		// Uses the same near-zero scale as pausing. Next or Restart in UIYonetim sets it back to
		// 1.
		Time.timeScale = 0.000001f;
		Hedef.zamanDevam = false;
		SoundController.Static.PlayClickSound();
		
		anaMenu.SetActive(true);
		pausePanel.SetActive(false);
		MiniMapPanel.SetActive(false);
		oyuncuGosterge.SetActive(false);
		yolcuGosterge.SetActive(false);
		hedefGosterge.SetActive(false);
		
		
		
	}

	public void ShopAc()
	{
		Hedef.BannerGizle();
		oyunIciPanel.SetActive(false);
		// Unlike AnaMenuAc, the time scale goes back to 1 here while zamanDevam is set to false.
		Time.timeScale = 1;
		Hedef.zamanDevam = false;
		SoundController.Static.PlayClickSound();
		

		pausePanel.SetActive(false);
		shopPanel.SetActive(true);
		anaMenu.SetActive(false);
		MiniMapPanel.SetActive(false);
		oyuncuGosterge.SetActive(false);
		yolcuGosterge.SetActive(false);
		hedefGosterge.SetActive(false);
		
		
	}

	public void ControlSecimKapa()
	{
		SoundController.Static.PlayClickSound();
		kontrolSecimPanel.SetActive(false);
	}

}
