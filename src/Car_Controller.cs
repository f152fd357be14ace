using UnityEngine;

/// <summary>
/// Tells the follow camera how fast the car goes and whether it moves against its forward direction.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Car_Controller : UnityEngine.MonoBehaviour
{
	public bool reversing;
	public float currentSpeed;

	void Update()
	{
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		currentSpeed = velocity.magnitude;
		reversing = Vector3.Dot(velocity, transform.forward) < 0;
	}
}
