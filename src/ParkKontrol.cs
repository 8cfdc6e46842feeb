using UnityEngine;

public class ParkKontrol : MonoBehaviour {
	public bool yerlesti;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			
			yerlesti=true;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player") {
			
			yerlesti=false;
		}
	}
}
