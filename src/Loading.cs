using UnityEngine;

public class Loading : MonoBehaviour {

	public bool loading;

	// Set by Sel_Menu's OK button just before the race loads.
	void OnGUI () {
		if (loading){
			GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2, 100, 20), "Loading...");
		}
	}
}
