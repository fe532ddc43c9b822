/*
 * Car-selection screen: Prev and Next cycle through loadCarInfo, swapping the Player-tagged
 * preview, and each OnGUI pass compares the car's price with the Dollar$ balance in PlayerPrefs,
 * toggling lock and no-money GUITextures found by name. OK, when affordable, hands the chosen
 * index to SpawnCarScript on BankerSpawn and loads LevelName.
 */
using UnityEngine;

[System.Serializable] 
public class LoadCarInformation{

	public Transform CarPreview;
	public int Price;
	public string Name;
	public bool ReqireKey;
}




public class Sel_Menu : MonoBehaviour {

	public string LevelName = string.Empty;

	public bool buy;
	bool isPirated;
	public Texture2D logo;
	public GameObject keyObj;
	GameObject Netw;

	[SerializeField]
	public LoadLevelInformation[] loadLevelInfo;
	#pragma warning disable 0414
	int levelIndex; 
	#pragma warning restore 0414
	[SerializeField]
	public LoadCarInformation[] loadCarInfo;
	public GameObject MeshText;
	public GameObject MeshText2;
	int CarIndex;
	int check;

	public GUISkin guiSkin;

	GameObject Destr1;
	GameObject Destr2;
	GameObject Destr3;
	GameObject text_;


	// start ----------------------------
	void Start () {
		
        // CarIndex starts at 0, so the first entry's preview is shown; Prev and Next later remove
        // it by the Player tag.
        Instantiate(loadCarInfo[CarIndex].CarPreview);

	}

	void Update () {

		// Only turns the key texts on; OnGUI sets both back to disabled, since one of its two
		// price branches runs on every pass.
		if (loadCarInfo[CarIndex].ReqireKey){
			MeshText.renderer.enabled = true;
			MeshText2.renderer.enabled = true;
		}

    }

    void OnGUI(){

		GameObject GoToDorvarix = GameObject.Find("GoToDorvarix");
		GameObject noMoney = GameObject.Find("noMoney");

		GameObject obj = GameObject.Find("BankerSpawn");
		GameObject Lock = GameObject.Find("Lock");
		SpawnCarScript scriptR = obj.GetComponent<SpawnCarScript>();
		GUI.skin = guiSkin;

		GUI.Label (new Rect (10, 10, 200, 20), loadCarInfo[CarIndex].Name, "CarName");	

		
		if (logo != null){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), logo);
		}

        GUILayout.BeginArea(new Rect(Screen.width - 300, Screen.height - 200, 800, 200));


        GUILayout.Label("SELECT CAR");
		GUILayout.Label("Price $ " + loadCarInfo[CarIndex].Price);
		GUILayout.Label("You Have $ " + PlayerPrefs.GetInt("Dollar$"));


		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
        if (GUILayout.Button("Prev", GUILayout.MinWidth(100))){
			GoToDorvarix.guiTexture.enabled = false;
			noMoney.guiTexture.enabled = false;

			Destr1 = GameObject.FindWithTag("Player");
			Destroy(Destr1);
			
			
			
            // Wraps backwards: with 5 cars, index 0 becomes 4.
            if (CarIndex == 0){
				CarIndex = loadCarInfo.Length-1;
            } else {
				CarIndex--;
            }
			
            Instantiate(loadCarInfo[CarIndex].CarPreview);
        }
		
        if (GUILayout.Button("Next", GUILayout.MinWidth(100))){
			
			GoToDorvarix.guiTexture.enabled = false;
			noMoney.guiTexture.enabled = false;

			Destr2 = GameObject.FindWithTag("Player");
			Destroy(Destr2);
			

			
         
            // Wraps forwards: with 5 cars, index 4 goes back to 0.
            if (CarIndex == loadCarInfo.Length-1){
				CarIndex = 0;
            } else {
				CarIndex++;
            }
			
            Instantiate(loadCarInfo[CarIndex].CarPreview);
        }
		
		// This check and the next are complementary, so exactly one runs and buy tracks whether
		// the balance covers the price, e.g. 300 against 500 gives buy false.
		if ( PlayerPrefs.GetInt("Dollar$") < loadCarInfo[CarIndex].Price){
			Lock.guiTexture.enabled = true;
			
			MeshText.renderer.enabled = false;
			MeshText2.renderer.enabled = false;


			buy = false;
        }
		
		if ( PlayerPrefs.GetInt("Dollar$") >= loadCarInfo[CarIndex].Price){
			Lock.guiTexture.enabled = false;
			
			MeshText.renderer.enabled = false;
			MeshText2.renderer.enabled = false;

			buy = true;
        }
		
		// Runs after the price checks, so a key-required car is shown locked even when affordable
		// unless keyObj's name matches the fixed string; Unlock only acts when buy is true.
		if (loadCarInfo[CarIndex].ReqireKey && keyObj.name != "key0f6sn49nsD4gy8"){
			Lock.guiTexture.enabled = true;
			


			if (GUILayout.Button("Unlock", GUILayout.MaxWidth(100))&& buy){
				GoToDorvarix.guiTexture.enabled = true;
				Application.OpenURL("http://www.dorvarix.com/mad-rush.php?game");
				
			}

        }
		
        if (GUILayout.Button("OK", GUILayout.MaxWidth(50))) {
			if (!buy){
				noMoney.guiTexture.enabled = true;
			}
			

            if (buy){

				// SpawnCarScript survives the scene load, so setting SpCarIndex and Active here
				// lets it place the chosen car in the new level.
				Loading LoadScript = gameObject.GetComponent<Loading>();
				LoadScript.loading = true;

				GameObject obj1 = GameObject.Find("BankerSpawn");
				SpawnCarScript spawnScript = obj1.GetComponent<SpawnCarScript>();
				spawnScript.SpCarIndex = CarIndex;
				spawnScript.Active = true;

				
                Application.LoadLevel(this.LevelName);
            }

        }

        GUILayout.EndArea();
    }
	
	
	
}
