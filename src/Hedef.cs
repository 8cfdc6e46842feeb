/*
 * This runs a level loop driven by the saved "lvl" and "YolcuPos" PlayerPrefs keys. Start places
 * hedef, the player and yolcu at slots picked from those keys and sets a countdown from distance.
 * ZamanHesapla ticks the countdown once per second. Each frame, two sets of four ParkKontrol
 * triggers are checked; when all four of a set stay occupied for about a second, the matching step
 * completes and the level or yolcu slot advances. Static flags such as zamanDevam, kaybetti and
 * hedefSayac are shared with other scripts. Interstitial and banner ads are shown on completion or
 * failure, limited by cooldowns.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Hedef : MonoBehaviour {
	InterstitialAd interstitial;
	static BannerView banner;
	string reklamId="YOUR_INTERSTITIAL_AD_UNIT_ID";
	static string bannerReklamId="YOUR_BANNER_AD_UNIT_ID";
	public GameObject player;
	public Text mesafeText;
	public ParkKontrol FR,FL,RR,RL,yolcuFR,yolcuFL,yolcuRR,yolcuRL;
	public float beklemeSuresi=1f,yolcubeklemeSuresi=1f;
	public float kaybetmeBeklemeSuresi=30f;
	/// <summary>
	/// The interstitial is shown only after this drops below zero, and it is reset to 80 after each
	/// display.
	/// </summary>
	private float reklamBeklemeSuresi=80f;
	
	/// <summary>
	/// zaman holds the seconds remaining and zamanKullanilan the seconds spent; both change only
	/// while zamanDevam is true.
	/// </summary>
	private int zaman, yolcuZaman, zamanKullanilan;
	public static bool kaybetti;
	public Text zamanText;

	public static bool parkEdildi, yolcuAlindi;

	public GameObject  [] yollar;
	public GameObject  [] hedefPozisyonlari;
	public GameObject  [] oyuncuPozisyonlari;
	public GameObject  [] yolcuPozisyonlari;
	public GameObject  [] yolcular;
	public GameObject  [] hedefYolcular;

	public GameObject gorevTamamPaneli;
	public Text missionText,paraText,timeText,durumText,butunParaText;
	public GameObject next,restart;

	public static bool zamanDevam;

	public GameObject yolcu,hedef;

	public GameObject yolcuGosterge,hedefGosterge;

	/// <summary>
	/// The parity of this counter decides which indicator is visible, and HedefGoster advances it
	/// on every call.
	/// </summary>
	public static int hedefSayac;
	public GameObject minimap;
	public GameObject reklam1,reklam2,reklam3,reklam4,reklam5,reklam6;
	public GameObject para1,para2,para3;

	void Start () {
		BannerReklamCagir();
		YolcuYenile();
		ReklamCagir();
		HedefYerlestir();
		// The player is looked up by name here, replacing any inspector value. This must happen
		// before OyuncuYerlestir and the timer calculation, which both use it.
		player=GameObject.Find("Player");
		OyuncuYerlestir();
		YolOklariDuzenle();
		YolcuYerlestir();
		YolcularRandom();
		// The time limit is the distance divided by 4, plus 20, truncated. For example, a distance
		// of 200 gives 70 seconds.
		zaman=(int)(Vector3.Distance(hedef.transform.position,player.transform.position)/4+20);
		InvokeRepeating("ZamanHesapla", 1f, 1f);
		HedefGoster();
	}

	void Update () {
		// Both cooldowns run down every frame regardless of game state.
		reklamBeklemeSuresi-=Time.deltaTime*1;
		kaybetmeBeklemeSuresi-=Time.deltaTime*1;
		ParkKontrol();
		YolcuKontrol();
		Mesafe();
	}

	public void HedefGoster()
	{
		// An even counter shows yolcuGosterge and an odd one shows hedefGosterge. Because the
		// counter increments afterwards, successive calls alternate between the two.
		if(hedefSayac%2==0)
		{
				yolcuGosterge.SetActive(true);
				hedefGosterge.SetActive(false);
			hedefSayac++;
		}
		else
		{
			yolcuGosterge.SetActive(false);
			hedefGosterge.SetActive(true);
			hedefSayac++;
		}
	}

	public void HedefGosterTekrar()
	{
		// This reapplies the last choice without advancing the counter. Since HedefGoster already
		// incremented it, an odd value here means yolcuGosterge was the one last shown.
		if(hedefSayac%2==1)
		{
				yolcuGosterge.SetActive(true);
				hedefGosterge.SetActive(false);

		}
		else
		{
			yolcuGosterge.SetActive(false);
			hedefGosterge.SetActive(true);

		}
	}
		///////////////////////////////REKLAM FONKSİYONLARI////////////////////////////
	public static void BannerReklamCagir(){
		// The banner is static and shared, so any previous one is destroyed before replacement. It
		// loads hidden, and BannerGoster and BannerGizle need this call to have run first.
		if(banner!=null) banner.Destroy();
		banner=new BannerView(bannerReklamId,AdSize.Banner,AdPosition.Bottom);
		AdRequest request=new AdRequest.Builder().Build();
		banner.LoadAd(request);
		banner.Hide();
	}

	public static void BannerGoster(){
		banner.Show();
	}
	public  static void BannerGizle(){
		banner.Hide();
	}

	public void ReklamCagir(){
		if(interstitial!=null) interstitial.Destroy();
		interstitial=new InterstitialAd (reklamId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd(request);
	}
	public void ReklamGoster(){
		// When the cooldown has not expired or the ad has not loaded, nothing happens and the
		// cooldown keeps running. After a successful show, a fresh ad is requested.
		if (reklamBeklemeSuresi < 0) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				ReklamCagir ();
				reklamBeklemeSuresi = 80;
			}
		}
	}
	/////////////////////////////////////////////////////////////////////////////

	void ParkKontrol()
	{
		// Any wheel leaving its trigger resets the wait to 1 in the else branch, so the car must
		// stay inside all four triggers continuously.
		if (FR.yerlesti && FL.yerlesti && RR.yerlesti && RL.yerlesti && !parkEdildi) {	
			beklemeSuresi -= Time.deltaTime * 1;
			if(beklemeSuresi<0)
			{
				SoundController.Static.playCoinHit();
				ReklamGoster();
				BannerGoster();
				minimap.SetActive(false);
				HedefYolcularRandom();
				// The reward is the remaining seconds times 10, so 25 seconds left pays 250.
				GameData.ParaEkle(zaman*10);

				timeText.text=zamanKullanilan+" s";
				paraText.text=zaman*10+"";
				butunParaText.text=GameData.ParaGoster()+"";
				missionText.text=GameData.AnlikGorev()+"";
				durumText.text="Completed";
				Debug.Log("lvl"+PlayerPrefs.GetInt("lvl",1));
				GameData.GorevAtla(PlayerPrefs.GetInt("lvl",1)+1);
				Debug.Log("lvl"+PlayerPrefs.GetInt("lvl",1));
				// Setting parkEdildi stops this block from repeating while it stays true. The
				// calls below then read the advanced level, so the new hedef position and route
				// are in place before the new time limit is measured from them.
				parkEdildi=true;
				HedefYerlestir();
				YolOklariDuzenle();
				ZamaniYenile();
				gorevTamamPaneli.SetActive(true);
				next.SetActive(true);
				restart.SetActive(false);
				HedefGoster();
			}
		}else
		{
			beklemeSuresi=1;	
		}
		// A loss is checked every frame and keeps the panel in its failed state with only restart
		// available. Ads are attempted at most once per 30-second cooldown.
		if (kaybetti) {
			if (kaybetmeBeklemeSuresi < 0) {
				ReklamGoster();
				BannerGoster();
				kaybetmeBeklemeSuresi = 30;
			}
			minimap.SetActive(false);
			timeText.text="-";
			paraText.text="-";
			missionText.text=GameData.AnlikGorev()+"";
			durumText.text="Failed";
			gorevTamamPaneli.SetActive(true);
			next.SetActive(false);
			restart.SetActive(true);
		}
	}

	void YolcuKontrol()
	{
		if (yolcuFR.yerlesti && yolcuFL.yerlesti && yolcuRR.yerlesti && yolcuRL.yerlesti && !yolcuAlindi) {	
			
			yolcubeklemeSuresi -= Time.deltaTime * 1;
			if(yolcubeklemeSuresi<0)
			{
				Debug.Log(PlayerPrefs.GetInt("YolcuPos",1));
				// The yolcu slot index advances to lvl plus 1 here. YolcuYerlestir then reads
				// "YolcuPos" to move yolcu, and HedefGoster flips the indicator.
				GameData.OyuncuPozisyonAtla(PlayerPrefs.GetInt("lvl",1)+1);
				SoundController.Static.PlayZafer();
				Debug.Log(PlayerPrefs.GetInt("YolcuPos",1));
				timeText.text=zamanKullanilan+" s";
				yolcuAlindi=true;
				YolcuYerlestir();
				YolcularRandom();
				HedefGoster();
			}
		}
		else
		{
			yolcubeklemeSuresi=1;	
		}
		if (kaybetti) {
			if(kaybetmeBeklemeSuresi<0)
			{
				kaybetmeBeklemeSuresi=30;
			}
			timeText.text="-";
			paraText.text="-";
			missionText.text=GameData.AnlikGorev()+"";
			durumText.text="Failed";
			gorevTamamPaneli.SetActive(true);
			next.SetActive(false);
			restart.SetActive(true);
		}
	}

	void Mesafe()
	{
				// The distance is measured from this object to the player and truncated to whole
				// units.
				mesafeText.text=(int)(Vector3.Distance(transform.position,player.transform.position))+" M";
	}



	void ZamanHesapla()
	{
		// The countdown pauses while zamanDevam is false, but the loss check still runs. A loss
		// triggers one tick after zaman reaches 0, when it would become -1, and zaman is then
		// clamped back to 0.
		if (zamanDevam) {
			zaman -= 1;
			zamanKullanilan += 1;
		}
		if (zaman < 0) {
			kaybetti=true;
			zaman=0;
		}
		zamanText.text=zaman+"";
	}


	void HedefYerlestir()
	{
		for (int i=0; i<hedefPozisyonlari.Length; i++) {
			// Slots are chosen by lvl modulo 30, counting from 1: level 1 and level 31 both map to
			// index 0. Multiples of 30 leave a remainder of 0 that matches no index, so they fall
			// to the fixed index 29, which needs at least 30 positions.
			if(i+1==PlayerPrefs.GetInt("lvl",1)%30)
			{
				hedef.transform.position=hedefPozisyonlari[i].transform.position;	
				hedef.transform.rotation=hedefPozisyonlari[i].transform.rotation;	
			}
			if (PlayerPrefs.GetInt ("lvl", 1) % 30 == 0) {
					hedef.transform.position=hedefPozisyonlari[29].transform.position;	
					hedef.transform.rotation=hedefPozisyonlari[29].transform.rotation;	
			}

		}
	}

	public void YolcuYerlestir()
	{
		// This uses the same modulo-30 slot rule as HedefYerlestir, applied to "YolcuPos" and
		// yolcuPozisyonlari.
		for (int i=0; i<yolcuPozisyonlari.Length; i++) {
			if(i+1==PlayerPrefs.GetInt("YolcuPos",1)%30)
			{
				yolcu.transform.position=yolcuPozisyonlari[i].transform.position;	
				yolcu.transform.rotation=yolcuPozisyonlari[i].transform.rotation;	
			}
			if (PlayerPrefs.GetInt ("YolcuPos", 1) % 30 == 0) {
				yolcu.transform.position=yolcuPozisyonlari[29].transform.position;	
				yolcu.transform.rotation=yolcuPozisyonlari[29].transform.rotation;	
			}

		}
	}

	public void YolcuYenile()
	{
		// Copying lvl into "YolcuPos" makes yolcu start at the current level's slot, so Start
		// calls this before YolcuYerlestir.
		PlayerPrefs.SetInt ("YolcuPos", PlayerPrefs.GetInt ("lvl", 1));
		Debug.Log(PlayerPrefs.GetInt("YolcuPos",1));
	}

	public void YolcularRandom()
	{
		for (int i=0; i<yolcular.Length; i++) {
			// Exactly one entry is active, at index lvl modulo 4; for example, level 6 activates
			// index 2. If the array is shorter than that index, none is active.
			if(i==PlayerPrefs.GetInt("lvl",1)%4)
			{
				yolcular[i].SetActive(true);
				
			}
			else
			{
				yolcular[i].SetActive(false);
			}
		}
	}

	public void HedefYolcularRandom()
	{
		for (int i=0; i<hedefYolcular.Length; i++) {
			// The active index is lvl minus 1 with no wrap, so levels beyond the array length
			// leave every entry inactive. YolOklariDuzenle follows the same rule.
			if(i==PlayerPrefs.GetInt("lvl",1)-1)
			{
				hedefYolcular[i].SetActive(true);
				
			}
			else
			{
				hedefYolcular[i].SetActive(false);
			}
		}
	}

	public void YolOklariDuzenle()
	{
		for (int i=0; i<yollar.Length; i++) {
			if(i==PlayerPrefs.GetInt("lvl",1)-1)
			{
				yollar[i].SetActive(true);

			}
			else
			{
				yollar[i].SetActive(false);
			}
		}
	}

	public void ZamaniYenile()
	{
		// This recomputes the limit as distance divided by 4, plus 20, using hedef's current
		// position after it has been moved.
		zaman=(int)(Vector3.Distance(hedef.transform.position,player.transform.position)/4+20);
	}

	public void OyuncuYerlestir()
	{
		for (int i=0; i<oyuncuPozisyonlari.Length; i++) {
			// The player slot is (lvl minus 1) modulo 30, so level 30 uses index 29 and level 31
			// uses index 0.
			if(i==(PlayerPrefs.GetInt("lvl",1)-1)%30)
			{
				player.transform.position=oyuncuPozisyonlari[i].transform.position;
				player.transform.rotation=oyuncuPozisyonlari[i].transform.rotation;
			}
		}
	}

}
