/*
 * Each frame eases the camera a fraction of the way toward cameraPos, then aims it at
 * cameraLookAt.
 */
using UnityEngine;

public class ThirdPersonView : MonoBehaviour {

    public Transform cameraPos, cameraLookAt;
    public float velocidadePos;

	void Start () {
        velocidadePos = 2.0f;
	}
	
	void Update () {
        transform.position = Vector3.Lerp(transform.position, cameraPos.position, velocidadePos* Time.deltaTime);
        transform.LookAt(cameraLookAt);
	}
}
