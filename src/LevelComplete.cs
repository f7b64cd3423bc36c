/*
 * Ends a level when any collider enters this trigger, showing the completion panel and freezing
 * the player's Rigidbody. Only the first entry advances LevelController.LevelLoaded and, if the
 * finished level was the highest unlocked one, raises the unlock preference for the mode stored
 * under "Level".
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
    public GameObject ELCPanel;
    public Transform Player;
    int ECounter = 0;       //Used for running the single time
    public GameObject TestCam;
    
    void Start () {
        Player = GameObject.Find("Player").transform;
        
    }
	
	
	void Update () {

	}
   

    void OnTriggerEnter(Collider colobj)
  {   
        
            if (PlayerPrefs.GetString("Level") == "E")
            {
                ELCPanel.gameObject.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = true;
                // ECounter makes the progress update run once even if more colliders enter later;
                // nothing here resets it.
                if (ECounter < 1)
                {
                    ADManager.Cleared();
                    print("Erroe message");
                    // For example, finishing level 2 with EUnlockLevel at 2 sets it to 3, while
                    // replaying level 1 leaves it at 3.
                    if (LevelController.LevelLoaded == PlayerPrefs.GetInt("EUnlockLevel"))
                    {
                        PlayerPrefs.SetInt("EUnlockLevel", LevelController.LevelLoaded + 1);

                    }
                    LevelController.LevelLoaded += 1;
                    ECounter += 1;
                }
            }
            else
            {
                ELCPanel.gameObject.SetActive(true);
                Player.GetComponent<Rigidbody>().isKinematic = true;
                if (ECounter < 1)
                {
                    ADManager.Cleared();
                    ADManager.ShowBannerStandard(8);
                    if (LevelController.LevelLoaded == PlayerPrefs.GetInt("UnlockLevel"))
                    {
                        PlayerPrefs.SetInt("UnlockLevel", LevelController.LevelLoaded + 1);

                    }
                    LevelController.LevelLoaded += 1;
                    ECounter += 1;
                }
            }
        
    }
}
