using UnityEngine;

public class Rpt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RptEngine.Rpt1.Start ();
	}
	
	// Update is called once per frame
	void Update () {
		RptEngine.Rpt1.Update ();
	}
}
