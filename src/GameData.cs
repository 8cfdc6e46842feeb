using UnityEngine;

/// <summary>
/// The saved progress, in PlayerPrefs: the money under "para", the current mission under "lvl" and
/// the passenger's position under "YolcuPos".
/// </summary>
public static class GameData {

	public static void ParaEkle(int miktar)
	{
		PlayerPrefs.SetInt("para", ParaGoster() + miktar);
	}

	public static int ParaGoster()
	{
		return PlayerPrefs.GetInt("para", 0);
	}

	public static int AnlikGorev()
	{
		return PlayerPrefs.GetInt("lvl", 1);
	}

	public static void GorevAtla(int gorev)
	{
		PlayerPrefs.SetInt("lvl", gorev);
	}

	public static void OyuncuPozisyonAtla(int pozisyon)
	{
		PlayerPrefs.SetInt("YolcuPos", pozisyon);
	}
}
