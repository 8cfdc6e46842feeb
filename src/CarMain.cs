using UnityEngine;

/// <summary>
/// Reads the on-screen controls each frame and hands gas and steering to CarControl. Steering comes
/// from the chosen scheme alone: the steering wheel, the left and right buttons, or tilting the phone.
/// </summary>
public class CarMain : MonoBehaviour {

	public bool direksiyonMu = true, butonkontol, acceleratorKontrol;
	public static bool frenBasili;
	public UIControl gazPedal, frenPedal, sol, sag;
	CarControl carControl;

	void Start () {
		carControl = GetComponent<CarControl>();
	}

	void Update () {
		frenBasili = frenPedal.basili;
		float yon = 0;
		if (direksiyonMu)
		{
			// The wheel turns as far as the left and right controls have ramped up.
			yon = sag.guc - sol.guc;
		}
		else if (butonkontol)
		{
			yon = (sag.basili ? 1 : 0) - (sol.basili ? 1 : 0);
		}
		else if (acceleratorKontrol)
		{
			yon = Input.acceleration.x;
		}
		carControl.Sur(gazPedal.guc, yon);
	}
}
