/*
 * Places the selected vehicle at the start of the chosen level and handles the pause, resume and
 * mission panels. Awake reads the "Level" preference to pick one of two sets of level objects and
 * start poses, indexed by LevelController.LevelLoaded, and moves
 * Prados[PradoSelection.PradoSelected] there. Pause and resume switch the player's Rigidbody
 * between kinematic and physical, together with LevelFailedParking.timeFlag.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
    public GameObject[] levels;
    public Vector3[] playerPosition;
    public Quaternion[] playerRoatation;
     // Easy Level
    public GameObject[] level;
    public Vector3[] EPlayerPoisition;
    public Quaternion[] EPlayerRotation;
    public Transform Player;
    public GameObject PPanel;
    public GameObject MissionPanel;
    /// <summary>
    /// Vehicles the player can pick; only the one at PradoSelection.PradoSelected is positioned.
    /// </summary>
    public GameObject[] Prados;
    
    void Start()
    {
        // Start runs after Awake, so this replaces the vehicle transform set there with the scene
        // object named Player.
        Player = GameObject.Find("Player").transform;
        ADManager.ShowBannerStandard(2);
    }
     
    public void _3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.local.bus.game");
    }
   
    public void Review()
    {
        ADManager.RateUS();
    }
    public bool timeFlag = true;
    
    void Awake()
    {
        // Any value other than "T", including an unset key, takes the second set of arrays.
        if (PlayerPrefs.GetString("Level") == "T")
            {
                levels[LevelController.LevelLoaded].gameObject.SetActive(true);
                Prados[PradoSelection.PradoSelected].transform.position = playerPosition[LevelController.LevelLoaded];
                // Only x, y and z of the stored quaternion are used, as Euler angles in degrees; w
                // is ignored.
                Prados[PradoSelection.PradoSelected].transform.rotation = Quaternion.Euler(playerRoatation[LevelController.LevelLoaded].x, playerRoatation[LevelController.LevelLoaded].y, playerRoatation[LevelController.LevelLoaded].z);
               Player = Prados[PradoSelection.PradoSelected].transform;
            }
            else
            {
                print("Error Report");
                level[LevelController.LevelLoaded].gameObject.SetActive(true);
                Prados[PradoSelection.PradoSelected].transform.position = EPlayerPoisition[LevelController.LevelLoaded];
                Prados[PradoSelection.PradoSelected].transform.rotation = Quaternion.Euler(EPlayerRotation[LevelController.LevelLoaded].x, EPlayerRotation[LevelController.LevelLoaded].y, EPlayerRotation[LevelController.LevelLoaded].z);
               Player = Prados[PradoSelection.PradoSelected].transform;
            }
            if (LevelController.LevelLoaded == 0)
            {
                MissionPanel.gameObject.SetActive(true);
            }
    }
    public void Pause()
    {
        ADManager.ShowBannerStandard(8);
        ADManager.Paused();
        LevelFailedParking.timeFlag = false;
        PPanel.gameObject.SetActive(true);
        // A kinematic body is no longer moved by physics, which holds the vehicle still while
        // paused.
        Player.GetComponent<Rigidbody>().isKinematic = true;
    }
    public void resume()
    {
        PPanel.SetActive(false);
        Player.transform.gameObject.isStatic = false;
        Player.GetComponent<Rigidbody>().isKinematic = false;
        LevelFailedParking.timeFlag = true;

    }
    public void btnOk()
    {
        MissionPanel.gameObject.SetActive(false);
    }
}
