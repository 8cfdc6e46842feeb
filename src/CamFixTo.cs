using UnityEngine;

/// <summary>
/// Keeps the camera fixed to the target at an offset in the target's own frame, turning with it.
/// </summary>
public class CamFixTo : MonoBehaviour {

	public Transform target;
	public Vector3 offset = new Vector3(0, 2, -5);

	void LateUpdate () {
		transform.position = target.position + target.rotation * offset;
		transform.rotation = target.rotation;
	}
}
