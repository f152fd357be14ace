/*
 * Holds the left and right skid-mark objects that the button scripts toggle and shows both at
 * start.
 */
using UnityEngine;

public class SkidMarks_Left : UnityEngine.MonoBehaviour
{
	public UIButton brake;
	public UIButton acceralet;
	public GameObject left;
	public GameObject right;

	void Start ()
	{


		left.SetActive(true);
		right.SetActive(true);
	}
	void Update ()
	{
	}
	


	
}
