using UnityEngine;

public class GameController : MonoBehaviour {
	
	// While set, the launcher and bullet time stand still.
	public bool freez;
	// Every missile the launcher fires.
	public int firedF;
}
