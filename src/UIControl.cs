/*
 * Ramps guc between 0 and 1 at two units per second of scaled time: up while a pointer is held on
 * this element and down after release, so a full swing takes half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIControl : MonoBehaviour, IPointerDownHandler,IPointerUpHandler {

	public float guc;
	public bool basili;


	public void OnPointerDown (PointerEventData eventData)
	{
		basili = true;
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		basili = false;
	}


	// Update is called once per frame
	void Update () {
		if (basili)
		{
			guc += Time.deltaTime*2;
		   
		}
		
		else
		{
			
			guc -= Time.deltaTime*2;
		}
		
		
		if (guc<0)
		{
			guc=0;
		}
		
		if (guc>1)
		{
			guc=1;
		}
		
	}
}
