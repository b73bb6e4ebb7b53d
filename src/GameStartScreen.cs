/*
 * Shows despa and hides player and gmeplayui at start; enter() swaps all three so play can begin.
 */
using UnityEngine;

public class GameStartScreen : MonoBehaviour {
public GameObject despa;
public GameObject player;
public GameObject gmeplayui;
	void Start () {
		despa.SetActive (true);
		player.SetActive (false);
		gmeplayui.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		


	}

	public void enter()
	{
		despa.SetActive (false);
		player.SetActive (true);
		gmeplayui.SetActive (true);
	}
}
