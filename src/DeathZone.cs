using UnityEngine;

public class DeathZone : MonoBehaviour {
    public GameObject Player;
    public GameObject FPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider other)
    {
        // Only an object named exactly Player fails the level; making its Rigidbody kinematic
        // stops it behind the fail panel.
        if (other.gameObject.name == "Player")
        {
            FPanel.gameObject.SetActive(true);
            Player.GetComponent<Rigidbody>().isKinematic = true;
           
        }
    }
}
