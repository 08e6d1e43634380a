using UnityEngine;

public class GridClose : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
	{
        if (gameObject.tag=="Mesh"){
            gameObject.GetComponent<Grid>().enabled = false;
        }
	}
}
