/*
 * Each frame the accelerate button is held, hides the skid-mark objects on both the
 * inspector-assigned and the name-found SkidMarks_Left. Releasing it leaves them as they are.
 */
using UnityEngine;

public class RacePressButton : UnityEngine.MonoBehaviour
{
	public UIButton acceralet;
	SkidMarks_Left skidMarks;

	public SkidMarks_Left skids;

	void Start () 
	{
	
		skidMarks=GameObject.Find("Left_SkidMarks").GetComponent<SkidMarks_Left>();
		if(FindObjectOfType(typeof(UIButton)))
		{
			
			acceralet=GameObject.Find("Accelerate_UI").GetComponent<UIButton>();
		}
	}

	void Update()
	{
		if(acceralet.buttonPressed)
		{

			skids.right.SetActive(false);
			skids.left.SetActive(false);
				print("RaceButton::"+skids);
			
			skidMarks.right.SetActive(false);
			skidMarks.left.SetActive(false);
		
		}

	}

}
