using UnityEngine;

public class PradoSelection : MonoBehaviour {
	// The chosen vehicle, an index into GamePlay.Prados.
	public static int PradoSelected;
}
