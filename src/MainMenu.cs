using UnityEngine;

public class MainMenu : MonoBehaviour {
	// The main menu's mute setting, read by the game scene.
	public static bool IsMute { get; set; }
}
