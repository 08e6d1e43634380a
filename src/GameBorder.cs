/*
 * Plays the SoundBase gameBorder clip when any 2D collider enters this trigger.
 */
using UnityEngine;

public class GameBorder : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.gameBorder);
	}
}
