/*
 * Recolors the shared materials in arabaMaterial, jantlar and aynalar from UI button handlers, and
 * saves the body color as an integer code under "sonRenk" so that Start can apply it again. Six
 * body colors are locked until bought. A locked color's handler stores its index in satisIndex and
 * opens the sale panel. RenkSatisYes then charges 500, sets that color's PlayerPrefs flag to 1,
 * calls the same handler again so its unlocked branch applies and saves the color, and hides the
 * color's label through EtiketKontrol. Rim and mirror choices are not saved.
 */
using UnityEngine;

public class RenkManager : MonoBehaviour {
	
	/// <summary>
	/// These materials are recolored in place. Start writes indexes 0 and 1 directly, so the array
	/// needs at least two entries, while the handlers loop over every entry.
	/// </summary>
	public Material[] arabaMaterial;
	public Material[] jantlar;
	public Material[] aynalar;
	public GameObject RenkSatisEkrani;

	/// <summary>
	/// Each label stays visible while its color is locked. EtiketKontrol deactivates a label once
	/// its flag is 1, and no code here turns a label back on.
	/// </summary>
	public GameObject siyahEtiket;
	public GameObject acikmavimaviEtiket;
	public GameObject griEtiket;
	public GameObject yesilEtiket;
	public GameObject pembeEtiket;
	public GameObject kirmiziEtiket;
	public GameObject parayokEkrani;

	/// <summary>
	/// Holds the pending purchase, set just before RenkSat: 0 siyah, 1 acikMavi, 2 gri, 3 yesil, 4
	/// pembe, 5 kirmizi. It starts at 0, so a purchase confirmed before any locked handler has run
	/// targets black.
	/// </summary>
	int satisIndex;


	/// <summary>
	/// Read only in Start. Handlers write the "sonRenk" key directly and do not update this field.
	/// </summary>
	int sonRenk;

	// Use this for initialization
	void Start () {

		// araba rengini normalde sari yapma
		arabaMaterial[0].color = new Color(0.8f, 0.8f,0,1);
		arabaMaterial[1].color = new Color(0.8f, 0.8f,0,1);


		// Labels are hidden before the color is restored, so labels for already-bought colors
		// never show.
		EtiketKontrol();


		sonRenk = PlayerPrefs.GetInt("sonRenk",0);


		// The codes match the ones the handlers save: 0 Sari, 1 Mavi, 2 AcikMavi, 3 Gri, 4 Yesil,
		// 5 Pembe, 6 Kirmizi, 7 Beyaz, 8 Siyah. A code with no case, such as 9, leaves the default
		// color set just above.
		switch (sonRenk)
		{
			
			case 0:
				arabaMaterial[0].color = new Color (0.8f, 0.8f, 0);
				arabaMaterial[0].color = new Color (0.8f, 0.8f, 0, 1);
			    break;

			case 1:
				arabaMaterial[0].color = new Color(0f, 0f, 0.56f ,1);
				arabaMaterial[1].color = new Color (0f, 0f, 0.56f , 1);
				break;

			case 2:
				arabaMaterial[0].color = new Color(0f, 0.63f, 0.63f ,1);
				arabaMaterial[1].color = new Color (0f, 0.63f, 0.63f , 1);
				break;
			case 3:
				arabaMaterial[0].color = Color.gray;
				arabaMaterial[1].color = Color.gray;
				break;

			case 4:
				arabaMaterial[0].color = new Color(0f, 0.56f, 0f ,1);
				arabaMaterial[1].color = new Color(0f, 0.56f, 0f , 1);
				break;

			case 5:
				arabaMaterial[0].color = new Color(0.63f, 0f, 0.63f ,1);
				arabaMaterial[1].color = new Color (0.63f, 0f, 0.63f , 1);
				break;
			case 6:
				
				arabaMaterial[0].color = new Color(0.63f, 0f,0f ,1);
				arabaMaterial[1].color = new Color (0.63f, 0f, 0f, 1);
				break;

			case 7:

				
				arabaMaterial[0].color = new Color(0.76f, 0.76f, 0.76f , 1);
				arabaMaterial[1].color = new Color(0.76f, 0.76f, 0.76f , 1);
				break;

			case 8:

				arabaMaterial[0].color = Color.black;
				arabaMaterial[1].color = Color.black;
				break;

			

		}


		

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Flags default to 0, so with no saved data every label keeps its scene state. Runs at Start
	/// and again after each purchase.
	/// </summary>
	void EtiketKontrol()
	{

		if(PlayerPrefs.GetInt("siyah",0) == 1)
		{
			siyahEtiket.SetActive(false);
		}

		if(PlayerPrefs.GetInt("acikMavi",0) == 1)
		{
			acikmavimaviEtiket.SetActive(false);
		}

		if(PlayerPrefs.GetInt("gri",0) == 1)
		{
			griEtiket.SetActive(false);
		}

		if(PlayerPrefs.GetInt("yesil",0) == 1)
		{
			yesilEtiket.SetActive(false);
		}

		if(PlayerPrefs.GetInt("pembe",0) == 1)
		{
			pembeEtiket.SetActive(false);
		}

		if(PlayerPrefs.GetInt("kirmizi",0) == 1)
		{
			kirmiziEtiket.SetActive(false);
		}

	}


	// araba picker
	public void Siyah()
	{
		// All locked body colors follow this pattern. If the color's flag is 1, every
		// arabaMaterial entry is recolored and the code (8 here) is saved; otherwise satisIndex is
		// set and the sale panel opens. With an empty arabaMaterial the loop does not run and no
		// code is saved.
		SoundController.Static.PlayClickSound();


		if(PlayerPrefs.GetInt("siyah",0) == 1)
		{
			for(int i = 0; i < arabaMaterial.Length; i++)
			{
				arabaMaterial[i].color = Color.black;
				PlayerPrefs.SetInt("sonRenk",8);
			}
						
		}
		else
		{
			// Index 0 tells RenkSatisYes to unlock "siyah".
			satisIndex = 0;
			RenkSat();

		}
	}

	/// <summary>
	/// Free color: there is no flag check, and code 1 is applied directly.
	/// </summary>
	public void Mavi()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < arabaMaterial.Length; i++)
		{
			arabaMaterial[i].color = new Color(0, 0, 0.56f , 1);
			PlayerPrefs.SetInt("sonRenk",1);
		}
	}

	public void AcikMavi()
	{
		SoundController.Static.PlayClickSound();
		if(PlayerPrefs.GetInt("acikMavi",0) == 1)
		{
			for(int i = 0; i < arabaMaterial.Length; i++)
			{
				arabaMaterial[i].color = new Color(0f,0.63f, 0.63f , 1);
				PlayerPrefs.SetInt("sonRenk",2);
			}
		}
		else
		{
			satisIndex = 1;
			RenkSat();
		}


	}

	public void Gri()
	{
		SoundController.Static.PlayClickSound();
		if(PlayerPrefs.GetInt("gri",0) == 1)
		{
			for(int i = 0; i < arabaMaterial.Length; i++)
			{
				arabaMaterial[i].color = Color.gray;
				PlayerPrefs.SetInt("sonRenk",3);
			}
		}
		else
		{
			satisIndex = 2;
			RenkSat();
		}
	}

	public void Yesil()
	{
		SoundController.Static.PlayClickSound();
		if(PlayerPrefs.GetInt("yesil",0) == 1)
		{
			for(int i = 0; i < arabaMaterial.Length; i++)
			{
				PlayerPrefs.SetInt("sonRenk",4);
				arabaMaterial[i].color = new Color(0f, 0.56f, 0f , 1);

			}
		}
		else
		{
			satisIndex = 3;
			RenkSat();
		}
	}

	public void Pembe()
	{
		SoundController.Static.PlayClickSound();
		if(PlayerPrefs.GetInt("pembe",0) == 1)
		{
			for(int i = 0; i < arabaMaterial.Length; i++)
			{
				PlayerPrefs.SetInt("sonRenk",5);
				arabaMaterial[i].color = new Color(0.63f, 0, 0.63f , 1);

			}
		}
		else
		{
			satisIndex = 4;
			RenkSat();
		}
	}

	public void Kirmizi()
	{
		SoundController.Static.PlayClickSound();
		if(PlayerPrefs.GetInt("kirmizi",0) == 1)
		{
			for(int i = 0; i < arabaMaterial.Length; i++)
			{
				PlayerPrefs.SetInt("sonRenk",6);
				arabaMaterial[i].color = new Color(0.63f, 0f, 0 , 1);

			}
		}
		else
		{
			satisIndex = 5;
			RenkSat();
		}

	}
	
	/// <summary>
	/// Free color, saved as code 7.
	/// </summary>
	public void Beyaz()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < arabaMaterial.Length; i++)
		{
			PlayerPrefs.SetInt("sonRenk",7);
			arabaMaterial[i].color = new Color(0.76f, 0.76f, 0.76f , 1);
			
		}
	}

	/// <summary>
	/// The default color: (0.8, 0.8, 0) with the implicit alpha of 1, the same as Start's default,
	/// saved as code 0.
	/// </summary>
	public void Sari()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < arabaMaterial.Length; i++)
		{
			PlayerPrefs.SetInt("sonRenk",0);
			arabaMaterial[i].color = new Color(0.8f, 0.8f,0);
		}
	}

	// Jant picker
	public void SiyahJant()
	{
		// Rim handlers set every jantlar material to a built-in Unity color and save nothing, so
		// Start does not restore the rim color.
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.black;
		}
	}


	public void MaviJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.blue;
		}
	}

	public void AcikMaviJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.cyan;
		}
	}

	public void GriJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.grey;
		}
	}

	public void YesilJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.green;
		}
	}

	public void PembeJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.magenta;
		}
	}

	public void KirmiziJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.red;
		}
	}

	public void BeyazJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.white;
		}
	}

	public void SariJant()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < jantlar.Length; i++)
		{
			jantlar[i].color = Color.yellow;
		}
	}


	//ayna picker

	public void SiyahAyna()
	{
		// Mirror colors all use alpha 0.5; whether that appears as transparency depends on the
		// material's shader. Nothing is saved.
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (0,0,0,0.5f);
		}
	}

	public void Maviaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (0,0,1,0.5f);
		}

	}
	
	public void Acikaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (0,1,1,0.5f);
		}
		
	}
	
	public void Griaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (0.5f,0.5f,0.5f,0.5f);
		}
		
	}
	
	public void Yesilaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (0,1,0,0.5f);
		}
		
	}

	public void Pembeaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (1,0,1,0.5f);
		}
		
	}

	public void Kirmiziaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (1,0,0,0.5f);
		}
		
	}
	
	public void Beyazaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (1,1,1,0.5f);
		}
		
	}
	
	public void Sariaynalar()
	{
		SoundController.Static.PlayClickSound();
		for(int i = 0; i < aynalar.Length; i++)
		{
			aynalar[i].color = new Color (1,1,0,0.5f);
		}
		
	}



	//mesaj control
	public void RenkSat()
	{
		// Only shows the panel. The purchase waits for RenkSatisYes or RenkSatisNo, which act on
		// the satisIndex set just before this call.
		RenkSatisEkrani.SetActive(true);
		

		
	}
	
	
	public void RenkSatisYes()
	{
		// Every color costs 500. Below that, the no-money panel replaces the sale panel and
		// nothing is saved. For example, a balance of 499 shows parayokEkrani, while 500 completes
		// the purchase and leaves 0.
		if(GameData.ParaGoster() < 500)
		{
			parayokEkrani.SetActive(true);
			RenkSatisEkrani.SetActive(false);

		}
		else
		{
			// An index outside 0 to 5 matches no case, so nothing is charged or unlocked.
			switch (satisIndex)
			{

			case 0:
				// The flag is set before Siyah is called so that Siyah takes its unlocked branch
				// and applies and saves the color. EtiketKontrol then hides the label. Every case
				// repeats this order.
				PlayerPrefs.SetInt("siyah",1);
				GameData.ParaEkle(-500);
				RenkSatisEkrani.SetActive(false);
				Siyah();
				EtiketKontrol();
				break;
				
			case 1:
				PlayerPrefs.SetInt("acikMavi",1);
				GameData.ParaEkle(-500);
				RenkSatisEkrani.SetActive(false);
				AcikMavi();
				EtiketKontrol();
				break;
				
			case 2:
				PlayerPrefs.SetInt("gri",1);
				GameData.ParaEkle(-500);
				RenkSatisEkrani.SetActive(false);
				Gri();
				EtiketKontrol();
				break;
				
			case 3:
				PlayerPrefs.SetInt("yesil",1);
				GameData.ParaEkle(-500);
				RenkSatisEkrani.SetActive(false);
				Yesil();
				EtiketKontrol();
			    break;
				
			case 4:
				PlayerPrefs.SetInt("pembe",1);
				GameData.ParaEkle(-500);
				RenkSatisEkrani.SetActive(false);
				Pembe();
				EtiketKontrol();
				break;
				
			case 5:
				PlayerPrefs.SetInt("kirmizi",1);
				GameData.ParaEkle(-500);
				RenkSatisEkrani.SetActive(false);
				Kirmizi();
				EtiketKontrol();
				break;

			}

		}


	}
	
	
	
	public void RenkSatisNo()
	{
		// satisIndex keeps its value until the next locked handler overwrites it.
		RenkSatisEkrani.SetActive(false);
		
	}
}
