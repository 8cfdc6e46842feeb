/*
 * Each frame this copies target and dist into the SmoothFollow and MouseOrbit components. The C
 * key cycles cameraChangeCount through 0, 1 and 2, which enables SmoothFollow, MouseOrbit or
 * neither.
 */
using UnityEngine;

public class CamManager : MonoBehaviour {

	SmoothFollow cameraScript;
	MouseOrbit orbitScript;
	public int cameraChangeCount = 0;
	public GameObject target;
	
	public float dist = 10f;
	// Use this for initialization
	void Start () {
		cameraScript = GetComponent<SmoothFollow>();
		orbitScript = GetComponent<MouseOrbit>();
	}
	
	// Update is called once per frame
	void Update () {
		cameraScript.target = target.transform;
		cameraScript.distance = dist;
		// The follow height is a third of the distance, so a dist of 10 gives a height of about
		// 3.33.
		cameraScript.height = dist / 3;
		orbitScript.target = target.transform;
		orbitScript.distance = dist;
		
		if (Input.GetKeyDown(KeyCode.C))
		{
			cameraChangeCount++;
			// The counter wraps back to 0 as soon as it reaches 3, so only cases 0 to 2 ever run.
			if (cameraChangeCount == 3)
				cameraChangeCount = 0;
		}
		switch (cameraChangeCount)
		{
		case 0:
			orbitScript.enabled = false;
			cameraScript.enabled = true;
			break;
		case 1:
			orbitScript.enabled = true;
			cameraScript.enabled = false;
			break;
		case 2:
			orbitScript.enabled = false;
			cameraScript.enabled = false;
			break;
		}
	}
}
