/*
 * Ties the console object to the UI. Hiding deactivates the console and sends an OnClick
 * notification to the object named Main Camera. Update adds each frame's time to startCounter,
 * counting seconds since start.
 */
using UnityEngine;

public class GConsoleUIBinding : MonoBehaviour {

	public GameObject consoleGameObject;
	
	float startCounter = 0.0f;

	void Awake () 
	{
	
	}

	void hideConsole()
	{
		consoleGameObject.SetActive(false);
		UICamera.Notify(GameObject.Find("Main Camera"), "OnClick", null);

	}
	// Update is called once per frame
	void Update () 
	{
		startCounter += Time.deltaTime;
	}
}
