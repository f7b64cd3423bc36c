using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {

	// Place script on object that will be hidden at Awake.
	
	void Awake () {
		// Hidden until something enters the trigger; the object must have a Renderer.
		GetComponent<Renderer>().enabled = false;
	}

	void OnTriggerEnter () 
	{
		GetComponent<Renderer>().enabled = true;
	}

	void OnTriggerExit () 
	{
		GetComponent<Renderer>().enabled = false;
	}
}
