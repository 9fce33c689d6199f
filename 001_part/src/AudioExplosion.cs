/*
 * Plays the assigned clip on this object's AudioSource whenever a collider tagged Player enters
 * its trigger.
 */
using UnityEngine;
[System.Serializable]
public class AudioExplosion: MonoBehaviour
{
	public	AudioClip soundFile;
	public void OnTriggerEnter (Collider trigger)
		{
			if(trigger.GetComponent<Collider>().tag == "Player")
				{
				GetComponent<AudioSource>().clip = soundFile;
				GetComponent<AudioSource>().Play();
				}
		}
	
	public void Main () {}
}
