/*
 * Projectile pushed forward once on start; its first collision destroys it and any object named
 * "Enemy".
 */
using UnityEngine;

public class Tiro : MonoBehaviour {

    void Start () {
        
        GetComponent<Rigidbody>().AddForce(transform.forward * 700);
	}
	
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        string nome = collision.gameObject.name;

        if(nome.Equals("Enemy")) Destroy(collision.gameObject);

        Destroy(gameObject);
    }
}
