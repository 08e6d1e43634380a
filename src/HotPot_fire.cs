/*
 * Deactivates its own GameObject one second after every enable, so each activation shows it
 * briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HotPot_fire : MonoBehaviour
{
	void OnEnable() {
		StartCoroutine(PerfectAction());
	}

	IEnumerator PerfectAction(){
		yield return new WaitForSeconds(1f);
		this.gameObject.SetActive(false);
	}
	void Update () {
		
	}
}
