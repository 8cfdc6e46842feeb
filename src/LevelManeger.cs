/*
 * Awake optionally writes atlanilacakBolum into the "lvl" and "YolcuPos" keys. Start erases all
 * PlayerPrefs when sifirla is set.
 */
using UnityEngine;

public class LevelManeger : MonoBehaviour {

	public Vector3 oyuncuPozisyonu;

		public bool sifirla,bolumAtla;
		public int atlanilacakBolum;


	void Awake()
	{
		if (bolumAtla) {
			PlayerPrefs.SetInt ("lvl", atlanilacakBolum);

			PlayerPrefs.SetInt ("YolcuPos", atlanilacakBolum);

		}
		PlayerPrefs.GetInt("lvl",1);
	}

	void Start () {
		if (sifirla) {
			PlayerPrefs.DeleteAll ();
		}
	}
	

	void Update () {
	
	}
}
