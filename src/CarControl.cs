using UnityEngine;

/// <summary>
/// Turns CarMain's gas and steering into the wheels' values. The drive torque grows with the gas,
/// with motorPerformancePeak (3 to 6, from the speed upgrade) and with the "upgradeAcc" level; the
/// brake torque, while CarMain.frenBasili, grows with the "upgradeBrake" level. Each upgrade level
/// adds a quarter to its base. The rear wheels drive, the front wheels steer, all four brake.
/// </summary>
public class CarControl : MonoBehaviour {

	public static float motorPerformancePeak = 3;
	public WheelCollider wheelFL, wheelFR, wheelRL, wheelRR;
	public float motorTork = 100f, frenTork = 1000f, maxDonus = 30f;

	public void Sur(float gaz, float yon)
	{
		float tork = gaz * motorTork * motorPerformancePeak * (1 + PlayerPrefs.GetInt("upgradeAcc", 0) * 0.25f);
		float fren = CarMain.frenBasili ? frenTork * (1 + PlayerPrefs.GetInt("upgradeBrake", 0) * 0.25f) : 0;
		wheelRL.motorTorque = wheelRR.motorTorque = tork;
		wheelFL.brakeTorque = wheelFR.brakeTorque = wheelRL.brakeTorque = wheelRR.brakeTorque = fren;
		wheelFL.steerAngle = wheelFR.steerAngle = yon * maxDonus;
	}
}
