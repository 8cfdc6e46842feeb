using UnityEngine;

public class Yoket : MonoBehaviour {

	// Use this for initialization

	float saklaSayac = 10;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The countdown uses scaled time. It starts at 10, so the object hides after about 10 s,
		// and it barely advances while paused.
		saklaSayac -= Time.deltaTime*1;
		Sakla ();

	}

	void Sakla()
	{
		if(saklaSayac < 0)
		{
			this.gameObject.SetActive(false);
		}
	}

}
