using UnityEngine;



/// <summary>
/// Static references shared by other scripts; this component only holds them.
/// </summary>
public class networkmanagercontrol : MonoBehaviour {
	public static NetworkCurrencyManager currencyManager;
	public static NetworkDataManager dataManager;
	public static NetworkFriendsManager friendsManager;
	public static ILoginManager loginManager;


	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
