using UnityEngine;

public class DestroyBombPrefab : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // The bomb object removes itself 0.2 s after it spawns.
        Invoke("dstry", 0.2f);
    }

    void dstry()
    {
        Destroy(gameObject);
    }

}
