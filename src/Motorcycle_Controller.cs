using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour {

	// Set when the bike hits anything but the finish; BodyTrigger clears it at the start of each level.
	public static bool crash = false;
}
