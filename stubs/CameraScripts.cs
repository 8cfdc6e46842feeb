// Stand-ins for Unity's standard camera scripts SmoothFollow and MouseOrbit, written from what
// CamManager and CamSmoothFollow use of them.
using UnityEngine;

/// <summary>Moves its camera smoothly to distance behind and height above the target, facing it.</summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f, height = 5f, damping = 3f;

	void LateUpdate()
	{
		if (target == null) return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(target);
	}
}

/// <summary>Circles the target at distance as the mouse moves.</summary>
public class MouseOrbit : MonoBehaviour
{
	public Transform target;
	public float distance = 10f, xSpeed = 250f, ySpeed = 120f;
	float x, y;

	void LateUpdate()
	{
		if (target == null) return;
		x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
		y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
		transform.rotation = Quaternion.Euler(y, x, 0);
		transform.position = transform.rotation * new Vector3(0, 0, -distance) + target.position;
	}
}
