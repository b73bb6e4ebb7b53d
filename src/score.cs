/*
 * Resets the static myscore to zero at start and writes it to txt each frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class score : MonoBehaviour {

	public static int myscore;
	public Text txt;

	void Start () {
		
		myscore=0;
	
	}
     void Update()
    {
		txt.text="Total Score  = " + myscore;
	}
}
