/*
 * At scene start, places one copy of each of the first eleven actors at a spawn point picked at
 * random from that actor's own list.
 */
using UnityEngine;

[System.Serializable] 
public class SpawnInfo{
	public string name;
	public Transform actor;
	public Transform[] spawns;

}

public class RandomSpawner : MonoBehaviour {
		
	[SerializeField]
	public SpawnInfo[] spawnInfo;
	GameObject CarSel;

	void Start() {

		// Indices 0 to 10 are read directly, so spawnInfo needs at least eleven entries or Start
		// throws.
		SpawnActor(spawnInfo[0].actor, spawnInfo[0].spawns);

		SpawnActor(spawnInfo[1].actor, spawnInfo[1].spawns);

		SpawnActor(spawnInfo[2].actor, spawnInfo[2].spawns);

		SpawnActor(spawnInfo[3].actor, spawnInfo[3].spawns);

		SpawnActor(spawnInfo[4].actor, spawnInfo[4].spawns);

		SpawnActor(spawnInfo[5].actor, spawnInfo[5].spawns);

		SpawnActor(spawnInfo[6].actor, spawnInfo[6].spawns);

		SpawnActor(spawnInfo[7].actor, spawnInfo[7].spawns);

		SpawnActor(spawnInfo[8].actor, spawnInfo[8].spawns);

		SpawnActor(spawnInfo[9].actor, spawnInfo[9].spawns);

		SpawnActor(spawnInfo[10].actor, spawnInfo[10].spawns);
	}

	void SpawnActor(Transform model, Transform[] spawnPoints) {
		// Integer Random.Range excludes the upper bound, so three points give index 0, 1 or 2.
		int index = Random.Range(0, spawnPoints.Length);
		Instantiate(model, spawnPoints[index].position, spawnPoints[index].rotation);    

	}
}
