/*
 * When an object named "Player" enters this object's trigger while the saved "Level" preference is
 * "E", plays a sound once and activates one object, then after 0.4 seconds disables another
 * object's box collider and deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class TestScript : MonoBehaviour
{
	public AudioClip SoundToPlay;
	public GameObject Activekh;
	public GameObject DeActivekh;
    private AudioSource source;


    private void Start() {
        // Needs an AudioSource on this same GameObject, because OnTriggerEnter plays the sound
        // through it.
        source = GetComponent<AudioSource>();

    }
    // Update is called once per frame
    void Update() {
    }
    void OnTriggerEnter(Collider other) {
        if ((PlayerPrefs.GetString("Level") == "E")) {
            if (other.gameObject.name == "Player") {
                StartCoroutine(WaitToDestroy());
                source.PlayOneShot(SoundToPlay);
                Activekh.gameObject.SetActive(true);
            }	
        }
    }
    public IEnumerator WaitToDestroy() {
        // Each matching entry starts its own copy of this delay.
        yield return new WaitForSeconds(0.4f);
        DeActivekh.GetComponent<BoxCollider>().enabled = false;
        DeActivekh.gameObject.SetActive(false);
    }
}
