/*
 * Clears all saved preferences whenever the stored version differs from targetVersion, then stores
 * targetVersion.
 */
using UnityEngine;

public class VersionManager : MonoBehaviour
{

	public int targetVersion;
	// Use this for initialization
	private void Awake ()
	{
		if (PlayerPrefs.GetInt ("version") != targetVersion) {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("version", targetVersion);		
		} 
	}
	private void OnValidate() {
	}
}
