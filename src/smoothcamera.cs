using UnityEngine;

/// <summary>
/// Eases the camera each physics step toward a position that centers its target on screen.
/// </summary>
public class smoothcamera : MonoBehaviour {

	public Transform target;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;

	void FixedUpdate () {
		if (target)

		{
		Vector3 point = GetComponent<Camera>().WorldToViewportPoint (target.position);
			// The world offset between the target and the viewport center at the target's depth;
			// adding it to the camera position centers the target.
			Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint (new Vector3 (0.5f, 0.5f, point.z));
		Vector3 destination = transform.position + delta;
		// SmoothDamp carries velocity between calls and reaches the destination in roughly
		// dampTime seconds.
		transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);

		}
	
	}
}
