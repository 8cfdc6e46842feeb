/*
 * Switches among four cameras and their AudioListeners so that one listener is active at a time.
 * KameraDegistir cycles mevcutCamera through 1 to 4. Modes 1 and 3 both use mainKamera, with
 * CamSmoothFollow or CamFixTo enabled. While arkaAynaScript.basili is true, Update shows only the
 * arkaAyna view. On release, it restores the previous mode.
 */
using UnityEngine;

public class KameraManeger : MonoBehaviour {
	public Camera yakinKamera,mainKamera,tepeKamera,arkaAyna;
	public AudioListener yakinKameraListen,mainKameraListen,tepeKameraListen,arkaKameraListen;
	public UIControl arkaAynaScript;

	/// <summary>
	/// This flag records that the arkaAyna view was active on a previous frame, so the restore runs
	/// once after release.
	/// </summary>
	bool oncekiKamera;

	int mevcutCamera=0;
	void Start () {
		KameraDegistir();
	}

	void Update ()
	{
		if (arkaAynaScript.basili==true) {	
			mainKameraListen.enabled=false;
			yakinKameraListen.enabled=false;
			tepeKameraListen.enabled=false;
			arkaKameraListen.enabled = true;
			arkaAyna.camera.enabled=true;
			yakinKamera.camera.enabled = false;
			tepeKamera.camera.enabled = false;
			mainKamera.camera.enabled = false;
			oncekiKamera=true;
		} else {
			arkaKameraListen.enabled=false;
			arkaAyna.camera.enabled=false;
			if(oncekiKamera==true)
			{
				// Stepping back one before KameraDegistir increments again restores the same mode.
				// For example, mode 3 becomes 2 and then 3 again.
				mevcutCamera-=1;
				KameraDegistir();
				oncekiKamera=false;
			}
		}
	}
	public void KameraDegistir()
	{
		// Every switch plays a click sound, including the automatic one in Start and the restore
		// after the arkaAyna view.
		SoundController.Static.PlayClickSound();
		mevcutCamera++;
		// The counter wraps from 5 back to 1. Start's call moves it from 0 to 1.
		if (mevcutCamera > 4) {
			mevcutCamera=1;
		}
		//Asagi bakan kamera
		if (mevcutCamera == 1) {
			mainKamera.camera.enabled = true;
			mainKamera.GetComponent<CamSmoothFollow> ().enabled = true;
			mainKamera.GetComponent<CamFixTo> ().enabled = false;
			mainKameraListen.enabled=true;
			yakinKamera.camera.enabled = false;
			tepeKamera.camera.enabled = false;
			yakinKameraListen.enabled=false;
			tepeKameraListen.enabled=false;
			arkaKameraListen.enabled = false;

		//Yakin Kamera
		} else if (mevcutCamera == 2) {
			mainKamera.camera.enabled = false;
			yakinKamera.camera.enabled = true;
			tepeKamera.camera.enabled = false;
			mainKamera.GetComponent<CamSmoothFollow> ().enabled = false;
			mainKamera.GetComponent<CamFixTo> ().enabled = false;
			mainKameraListen.enabled=false;
			yakinKameraListen.enabled=true;
			tepeKameraListen.enabled=false;
			arkaKameraListen.enabled = false;

		//Tepeden Kamera
		} else if (mevcutCamera == 4) {
			mainKamera.camera.enabled = false;
			yakinKamera.camera.enabled = false;
			tepeKamera.camera.enabled = true;
			mainKamera.GetComponent<CamSmoothFollow> ().enabled = false;
			mainKamera.GetComponent<CamFixTo> ().enabled = false;
			mainKameraListen.enabled=false;
			yakinKameraListen.enabled=false;
			tepeKameraListen.enabled=true;
			arkaKameraListen.enabled = false;

		//Oyuncuyu Takip Eden Kamera
		} else if (mevcutCamera == 3) {
			mainKamera.camera.enabled = true;
			mainKamera.GetComponent<CamSmoothFollow> ().enabled = false;
			mainKamera.GetComponent<CamFixTo> ().enabled = true;
			mainKameraListen.enabled=true;
			yakinKamera.camera.enabled = false;
			tepeKamera.camera.enabled = false;
			yakinKameraListen.enabled=false;
			tepeKameraListen.enabled=false;
			arkaKameraListen.enabled = false;
	
		}
	}

}
