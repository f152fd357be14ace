using UnityEngine;

/// <summary>
/// On-screen button; buttonPressed is true while the pointer is held down on its GUITexture.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class UIButton : UnityEngine.MonoBehaviour
{
	public bool buttonPressed;

	void Update()
	{
		buttonPressed = Input.GetMouseButton(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition);
	}
}
