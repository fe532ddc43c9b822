/*
 * Serializable record holding a map's display name, scene name and preview texture.
 */
using UnityEngine;

[System.Serializable] 
public class LoadLevelInformation{
	
	public string mapName;
	public string sceneName;
	public Texture mapPreview;

}
