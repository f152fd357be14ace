/*
 * Shows skid-mark objects each frame while the brake button is held and hides them once it is
 * released. It toggles two SkidMarks_Left holders, one assigned in the inspector and one found by
 * object name at start.
 */
using UnityEngine;

public class BackPressButton : UnityEngine.MonoBehaviour
{
	
	public UIButton brake;

	public SkidMarks_Left skids;
	SkidMarks_Left skidMarks;

	

	void Start () 
	{
		skidMarks=GameObject.Find("Left_SkidMarks").GetComponent<SkidMarks_Left>();
		// The inspector-assigned brake is replaced by the Brake_UI button only when some UIButton
		// exists in the scene.
		if(FindObjectOfType(typeof(UIButton)))
		{
			
			brake=GameObject.Find("Brake_UI").GetComponent<UIButton>();
		}

	}

	void Update()
	{
		
		if(brake.buttonPressed)
		{

			skids.right.SetActive(true);
			skids.left.SetActive(true);
				print("BackPress::"+skids);
			
			skidMarks.left.SetActive(true);
			skidMarks.right.SetActive(true);
			print("brake SkidMArks: Down :"+skidMarks.right);
		}

		
		if(!brake.buttonPressed)
		{
			skids.left.SetActive(false);
			skids.right.SetActive(false);
			skidMarks.left.SetActive(false);
			skidMarks.right.SetActive(false);
			print("brake SkidMArks: up :"+skids);
		}
	}

}
