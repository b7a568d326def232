/*
 * Rotates this object about its vertical axis while the first touch drags sideways, but only while
 * the GardenItemManager on the same object has currentPosition "Initial". Turn speed comes from a
 * UI slider found by name, which Start sets from the saved "SensitivityValue" preference or 0.8 if
 * none is saved. Update reads the slider every frame.
 */
using UnityEngine;

public class GardenCameraBehaviour : MonoBehaviour {

	private GardenItemManager GardenItemManager;

	float speedValue;

	public bool touching;
	public Vector2 touchDeltaPos;
	public bool isTap;
	GameObject SensitivitySlider;
	float currentSensitivityValue;

	// Use this for initialization
	void Start () 
	{
		SensitivitySlider = GameObject.Find("Slider");

		// GetFloat gives 0 when the key is missing, but that value is then replaced by the 0.8
		// default below.
		currentSensitivityValue = PlayerPrefs.GetFloat("SensitivityValue");

		GardenItemManager = GetComponent<GardenItemManager>();

		if(!PlayerPrefs.HasKey("SensitivityValue"))
		{
			SensitivitySlider.GetComponent<UISlider>().value = 0.8f;
		}
		else
			SensitivitySlider.GetComponent<UISlider>().value = currentSensitivityValue;


	}
	
	// Update is called once per frame
	void Update () 
	{
		if(SensitivitySlider.GetComponent<UISlider>().value != 0f)
		{
			// For example, a slider value of 0.8 gives 50. A slider value of 0 would stop
			// rotation, so it gets a speed of 1 instead.
			speedValue = SensitivitySlider.GetComponent<UISlider>().value *62.5f;

		} 
		else if(SensitivitySlider.GetComponent<UISlider>().value == 0f)
		{
			speedValue = 1;
		}

		// Cleared every frame so the flag stays false when there are no touches.
		touching = false;

		if(Input.touchCount > 0)
		{
			switch(Input.touches[0].phase)
			{
			case TouchPhase.Began:
				touching = true;
				break;
			case TouchPhase.Moved:
				touching = true;
				touchDeltaPos = Input.touches[0].deltaPosition;
				if(GardenItemManager.currentPosition == "Initial")
				{
				// A 10-pixel drag to the right at speed 50 and deltaTime 0.02 gives -10 degrees of
				// yaw.
				transform.Rotate(0, -touchDeltaPos.x * speedValue * Time.deltaTime, 0);
				}
				break;
			case TouchPhase.Stationary:
				touching = true;
				break;
			case TouchPhase.Ended:
				touching = false;
				break;
			case TouchPhase.Canceled:
				touching = false;
				break;
			default:
				touching = false;
				break;
			}
		}


	}
}
