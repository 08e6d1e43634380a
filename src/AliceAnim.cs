/*
 * Plays the Alice_idle clip on the object's Animation component when Idle is called.
 */
using UnityEngine;

public class AliceAnim : MonoBehaviour {

	void Start () {
		
	}
	
	public void Idle()
    {
        GetComponent<Animation>().Play("Alice_idle");
    }
}
