/*
 * Runs three parallel upgrade tracks, saved under upgradeLevel, upgradeAcc and upgradeBrake, each
 * going from level 0 to 4 at 1000 per step. A track's button opens its confirm panel only while
 * the saved level is below 4. Yes charges the cost, increments the cached field, writes it back
 * and calls the matching Control method, which turns on the markers up to the saved level. Only
 * the speed track changes gameplay here, through CarControl.motorPerformancePeak. Start loads all
 * three levels and redraws them.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour {

	public GameObject speed2;
	public GameObject speed3;
	public GameObject speed4;
	public GameObject speed5;
	public GameObject UpgradePabel;

	public GameObject acc2;
	public GameObject acc3;
	public GameObject acc4;
	public GameObject acc5;
	public GameObject UpgradeAccPabel;

	public GameObject brake2;
	public GameObject brake3;
	public GameObject brake4;
	public GameObject brake5;
	public GameObject UpgradeBrakePabel;

	/// <summary>
	/// These cached copies of the saved levels are loaded in Start. The Yes handlers increment them
	/// and write them back, so they must stay in step with PlayerPrefs.
	/// </summary>
	int upgradeSeviyesi;
	int upgradeAccSeviyesi;
	int upgradeBrakeSeviyesi;
	public GameObject parayokEkrani;

	// Use this for initialization
	void Start () {
	
		upgradeSeviyesi = PlayerPrefs.GetInt("upgradeLevel",0);
		upgradeAccSeviyesi = PlayerPrefs.GetInt("upgradeAcc",0);
		upgradeBrakeSeviyesi = PlayerPrefs.GetInt("upgradeBrake",0);

		UpgradeControl ();
		UpgradeAccControl ();
		UpgradeBrakeControl ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	//brake

	public void UpgradeBrakeButon()
	{
		SoundController.Static.PlayClickSound();

		// At a saved level of 4 or more the panel stays closed.
		if(PlayerPrefs.GetInt("upgradeBrake",0) < 4)
		{
			UpgradeBrakePabel.SetActive(true);
		}
	}

	public void UpgradeBrakeYes()
	{
		SoundController.Static.PlayClickSound();

		// With too little money, parayokEkrani is shown and the unchanged level is still written
		// back below. For example, a balance of 1500 at brake level 2 leaves 500 and saves level
		// 3.
		if(GameData.ParaGoster() < 1000)
		{
			parayokEkrani.SetActive(true);
		}
		else
		{
			// At level 4 nothing is charged, and the unchanged cached level is saved.
			if(PlayerPrefs.GetInt("upgradeBrake",0) != 4)
			{
				GameData.ParaEkle(-1000);
				upgradeBrakeSeviyesi ++;
			}
		}

		PlayerPrefs.SetInt("upgradeBrake",upgradeBrakeSeviyesi);
		UpgradeBrakePabel.SetActive(false);
		UpgradeBrakeControl ();
	}

	public void UpgradeBrakeNo()
	{
		SoundController.Static.PlayClickSound();

		UpgradeBrakePabel.SetActive(false);	
	}


	/// <summary>
	/// The Control methods only turn markers on, never off. A saved level of 3 turns on brake2 to
	/// brake4, and a level outside 0 to 4 matches no branch.
	/// </summary>
	public void UpgradeBrakeControl()
	{
		if(PlayerPrefs.GetInt("upgradeBrake",0) == 0)
		{
		}
		
		if(PlayerPrefs.GetInt("upgradeBrake",0) == 1)
		{
		
			brake2.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("upgradeBrake",0) == 2)
		{
		
			brake2.SetActive(true);
			brake3.SetActive(true);
			
		}
	
		
		if(PlayerPrefs.GetInt("upgradeBrake",0) == 3)
		{
		
			brake2.SetActive(true);
			brake3.SetActive(true);
			brake4.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("upgradeBrake",0) == 4)
		{
		
			brake2.SetActive(true);
			brake3.SetActive(true);
			brake4.SetActive(true);
			
			brake5.SetActive(true);
		}
	}



	//acc

	public void UpgradeAccButon()
	{
		SoundController.Static.PlayClickSound();

		if(PlayerPrefs.GetInt("upgradeAcc",0) < 4)
		{
			UpgradeAccPabel.SetActive(true);
		}
	}
	
	/// <summary>
	/// Works the same way as UpgradeBrakeYes, using upgradeAcc and the acc markers.
	/// </summary>
	public void UpgradeAccYes()
	{
		SoundController.Static.PlayClickSound();
		
		if(GameData.ParaGoster() < 1000)
		{
			parayokEkrani.SetActive(true);
		}
		else
		{
			if(PlayerPrefs.GetInt("upgradeAcc",0) != 4)
			{
				GameData.ParaEkle(-1000);
				upgradeAccSeviyesi ++;
			}
		}

		PlayerPrefs.SetInt("upgradeAcc",upgradeAccSeviyesi);
		UpgradeAccPabel.SetActive(false);
		UpgradeAccControl ();
	}
	
	public void UpgradeAccNo()
	{
		SoundController.Static.PlayClickSound();

		UpgradeAccPabel.SetActive(false);	
	}
	
	/// <summary>
	/// Marker logic matches UpgradeBrakeControl. This track changes no car value here.
	/// </summary>
	public void UpgradeAccControl()
	{
		if(PlayerPrefs.GetInt("upgradeAcc",0) == 0)
		{
		}
		
		if(PlayerPrefs.GetInt("upgradeAcc",0) == 1)
		{
			acc2.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("upgradeAcc",0) == 2)
		{
			acc2.SetActive(true);
			acc3.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("upgradeAcc",0) == 3)
		{
			acc2.SetActive(true);
			acc3.SetActive(true);
			acc4.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("upgradeAcc",0) == 4)
		{
			acc2.SetActive(true);
			acc3.SetActive(true);
			acc4.SetActive(true);
			
			acc5.SetActive(true);
		}
	}




	public void UpgradeButon()
	{
		SoundController.Static.PlayClickSound();

		if(PlayerPrefs.GetInt("upgradeLevel",0) < 4)
		{
			UpgradePabel.SetActive(true);
		}
	}
	
	public void UpgradeYes()
	{
		SoundController.Static.PlayClickSound();
		if(GameData.ParaGoster() < 1000)
		{
			parayokEkrani.SetActive(true);
		}
		else
		{
			if(PlayerPrefs.GetInt("upgradeLevel",0) != 4)
			{
				GameData.ParaEkle(-1000);
				upgradeSeviyesi ++;
			}

		}

		PlayerPrefs.SetInt("upgradeLevel",upgradeSeviyesi);
		UpgradePabel.SetActive(false);
		UpgradeControl ();
	}
	
	public void UpgradeNo()
	{
		SoundController.Static.PlayClickSound();

		UpgradePabel.SetActive(false);	
	}
	
	/// <summary>
	/// The peak is set at every level, including 0, so Start always overwrites any earlier value.
	/// </summary>
	public void UpgradeControl()
	{
		if(PlayerPrefs.GetInt("upgradeLevel",0) == 0)
		{
			// Levels 0 and 1 both give a peak of 3. Levels 2, 3 and 4 give 4, 5 and 6.
			CarControl.motorPerformancePeak = 3;
		}
		
		if(PlayerPrefs.GetInt("upgradeLevel",0) == 1)
		{
			CarControl.motorPerformancePeak = 3;
			speed2.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("upgradeLevel",0) == 2)
		{
			CarControl.motorPerformancePeak = 4;
			speed2.SetActive(true);
			speed3.SetActive(true);
			Debug.Log(CarControl.motorPerformancePeak + "asd");
			
		}
		
		if(PlayerPrefs.GetInt("upgradeLevel",0) == 3)
		{
			CarControl.motorPerformancePeak = 5;
			speed2.SetActive(true);
			speed3.SetActive(true);
			speed4.SetActive(true);
			Debug.Log(CarControl.motorPerformancePeak + "asd");
		}
		
		if(PlayerPrefs.GetInt("upgradeLevel",0) == 4)
		{
			CarControl.motorPerformancePeak = 6;
			Debug.Log(CarControl.motorPerformancePeak + "asd");
			speed2.SetActive(true);
			speed3.SetActive(true);
			speed4.SetActive(true);
			
			speed5.SetActive(true);
		}
	}
}
