/*
 * Persists across scene loads and, once Active is set, spawns the car prefab at SpCarIndex at the
 * position and rotation of the object named Point01 in each newly loaded level.
 */
using UnityEngine;

[System.Serializable] 
public class SpawnCarInformation{

	public Transform SpCarPreview;

}

public class SpawnCarScript : MonoBehaviour {

	[SerializeField]
	public SpawnCarInformation[] spawnCarInfo;
	public int SpCarIndex;
	public bool Active;
	
	Transform target;


	void Awake() { 
		DontDestroyOnLoad(transform.gameObject); 
	}

	void OnLevelWasLoaded(int level) { 
		if (Active){
		target = GameObject.Find("Point01").transform; 
		Instantiate(spawnCarInfo[SpCarIndex].SpCarPreview, target.position, target.rotation);
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
