using UnityEngine;

public class descripotion : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// The Android back button arrives as Escape and returns to build scene 0.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(0);
		}
	
	}

	public void StartLevel2()
	{
		Application.LoadLevel (2);
	}
	public void next2()
	{
		Application.LoadLevel (8);
	}
	public void next3()
	{
		Application.LoadLevel (3);
	}

	public void next4()
	{
		Application.LoadLevel (23);
	}
}
