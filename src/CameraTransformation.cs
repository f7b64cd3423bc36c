using UnityEngine;

public class CameraTransformation : MonoBehaviour {
    /*Keep a reference to the player*/
    public Transform Player;
    public float rotationspeed = 10.0f;
    float speed = 1.0f;			
	void Start () {
	
	}
	
	void Update () {
        Player = GameObject.Find("Player").transform;//Here we find our player
        // Spins about the Y axis at rotationspeed degrees per second, then drifts sideways at one
        // unit per second.
        transform.Rotate(0, rotationspeed * Time.deltaTime, 0);
        transform.Translate(speed * Time.deltaTime, 0, 0);
	}
}
