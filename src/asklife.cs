/*
 * Holds asklife_btn and login_btn references; Start and Update are empty.
 */
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;

public class asklife : MonoBehaviour {

	public GameObject asklife_btn, login_btn;

    

	void Start () {
        
	}

	void Update () {
      
	}




}
