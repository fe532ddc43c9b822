using UnityEngine;

public class UnlockKey : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
		Debug.Log("Loader Script started");
		string path = Application.dataPath + "/" + "UnlockKey.txt" ;
		
		WWW file = new WWW(path);
		
		// wait until file has been loaded
		while(!file.isDone){
			Debug.Log("Loading...");
		}
		
	}

}
