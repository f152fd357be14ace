/*
 * Each frame, keeps the camera at a fixed world-axis offset from the target and turns it to face
 * the target.
 */
using UnityEngine;

public class CameraMovement : UnityEngine.MonoBehaviour
{
	public Transform target;

	void Awake () 
	{
	
	}


	void Update () 
	{
		transform.position=new Vector3(target.position.x+3.5f,target.position.y+1.5f,target.position.z-2.0f );
		transform.LookAt(target);
	}	
}
