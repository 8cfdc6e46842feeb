/*
 * Button handlers for the menu. Start pauses Hedef's countdown through the static zamanDevam flag,
 * and Play resumes it, restores timeScale, enables the listener and hides the menu. The other
 * handlers play a click sound, then quit or open an external page.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public GameObject menuPanel,oyunIciPanel,oyunIciUI, MiniMapPanel;
	public AudioListener camereAListener;
	public GameObject  oyuncuGosterge, yolcuGosterge, hedefGosterge;
	public Material arabaMaterial;
	public CarMain carMain;
	public Hedef hedefScript;
	public GameObject shopEkrani;

	// Use this for initialization
	void Start () {
		Hedef.zamanDevam = false;
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	public void Play()
	{
		shopEkrani.SetActive (true);
		Hedef.zamanDevam = true;
		SoundController.Static.PlayClickSound ();
		Time.timeScale = 1;
		camereAListener.enabled=true;
		menuPanel.SetActive (false);
		// HedefGosterTekrar is used instead of HedefGoster so that hedefSayac is not advanced and
		// the indicator chosen earlier is redisplayed.
		hedefScript.HedefGosterTekrar ();
	}

	public void Exit()
	{
		SoundController.Static.PlayClickSound ();
		Application.Quit ();
	}
	
	public void Review()
	{
		SoundController.Static.PlayClickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.taxigame");
	}

	public void Facebook()
	{
		SoundController.Static.PlayClickSound ();
		Application.OpenURL ("https://www.facebook.com/examplegamestudio");
	}

	public void Twitter()
	{
		SoundController.Static.PlayClickSound ();
		Application.OpenURL ("https://twitter.com/examplegamestudio");
	}

	public void Garage()
	{
	}

}
