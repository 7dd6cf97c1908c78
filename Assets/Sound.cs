/*
 * Plays the assigned clip once at this object's position on start.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

    public AudioClip som;

	void Start () {
        AudioSource.PlayClipAtPoint(som, transform.position);
	}
	
	void Update () {
	
	}
}
