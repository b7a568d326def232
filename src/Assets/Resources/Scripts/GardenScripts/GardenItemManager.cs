using UnityEngine;

public class GardenItemManager : MonoBehaviour 
{

	/// <summary>
	/// Camera scripts rotate only while this is exactly "Initial".
	/// </summary>
	public string currentPosition = "Initial";

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
