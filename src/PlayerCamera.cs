/*
 * Follows the target from behind at a distance that grows with its speed. Update finds a
 * Player-tagged object when no target is set. LateUpdate eases the camera's yaw, height and
 * distance toward their wanted values, places it, and aims it slightly above the target. The
 * wanted yaw is chosen after positioning, so a switch to the reverse view takes effect on the next
 * frame.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class PlayerCamera : MonoBehaviour
{
	public float distance = 5.0f;
	public float height = 1.5f;
	public float heightDamping = 2.0f;
	public float rotationSnapTime = 0.35f;
	
	public float distanceSnapTime = 1.5f;
	public float distanceMultiplier = 0.025f;

	public float lookAtHeight = 0.0f;
	private Vector3 lookAtVector;

	public Transform target;

	private float usedDistance;
	
	private float wantedRotationAngle;
	private float wantedHeight; 
	
	private float currentRotationAngle;
	private float currentHeight;
	
	private Quaternion currentRotation;
	private Vector3 wantedPosition;
	private float yVelocity = 0.0f;
	private float zVelocity = 0.0f;

	void Start () {
		lookAtVector = new Vector3(0, lookAtHeight, 0);
		// A depth of -1 draws this camera before cameras with higher depth.
		GetComponent<Camera>().depth = -1;
	}

	void Update () 
	{
		if(!(target) && GameObject.FindGameObjectWithTag("Player"))
			target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void LateUpdate()
	{
		if(target==null)
			return;
	
		wantedHeight = target.position.y + height;
		currentHeight = transform.position.y;
		// Eases the yaw toward the wanted angle over about rotationSnapTime seconds and takes the
		// shortest way across 0 and 360.
		currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref yVelocity, rotationSnapTime);
		// Moves a fraction heightDamping times frame time of the remaining gap, so the height
		// trails changes in the target's height.
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);


		wantedPosition = target.position;
		wantedPosition.y = currentHeight;
		// The wanted distance adds speed times distanceMultiplier: at 20 m/s it is 5 + 20 × 0.025
		// = 5.5.
		usedDistance = Mathf.SmoothDampAngle(usedDistance, distance + target.GetComponent<Rigidbody>().velocity.magnitude * distanceMultiplier,
		                                     ref zVelocity, distanceSnapTime);
		// Rotating a point usedDistance back along -Z by the yaw puts the camera behind the
		// target's heading.
		wantedPosition += Quaternion.Euler(0, currentRotationAngle, 0) * new Vector3(0, 0, -usedDistance);

		if(target.GetComponent<Car_Controller>())
		{
			// A rear view is used while the car reverses faster than 3 or while C is held; adding
			// 180 puts the camera in front, looking back.
			if((target.GetComponent<Car_Controller>().reversing && target.GetComponent<Car_Controller>().currentSpeed>3)|| Input.GetKey(KeyCode.C))
			{
				wantedRotationAngle = target.eulerAngles.y + 180;
			}
			else
			{
				wantedRotationAngle=target.eulerAngles.y;
			}
		}
		else if(target!=null &&!target.GetComponent<Car_Controller>())
		{
			if(Input.GetKey(KeyCode.C))
			{
				wantedRotationAngle = target.eulerAngles.y + 180;
			}
			else
			{
				wantedRotationAngle=target.eulerAngles.y;
			}

		}
		
		transform.position = wantedPosition;
		transform.LookAt(target.position + lookAtVector);
	}
}
