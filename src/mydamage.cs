using UnityEngine;
using System.Collections;

/// <summary>
/// Explode is broadcast to this object and its children before Destroy removes it at frame end.
/// </summary>
public class mydamage  : MonoBehaviour {


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


	
	}

	public void ApplyDamage()
	{
		// Run on the level's controller: a coroutine ends with its object.
		FindObjectOfType<gamecontroler>().StartCoroutine (timecontrol ());
        StartExplosion();
	}

	IEnumerator timecontrol()
	{
		Time.timeScale = 0.7f;
		yield return new WaitForSeconds(2);
		Time.timeScale = 1f;
	}
	private void StartExplosion()
	{
		this.BroadcastMessage("Explode");
		Destroy(gameObject);
	}

}
