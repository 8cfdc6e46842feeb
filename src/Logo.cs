using UnityEngine;

public class Logo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (this.gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
