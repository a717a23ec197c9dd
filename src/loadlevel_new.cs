/*
 * Loads the scene named in the static level_name when the loading scene starts. Callers set the
 * name and then load "loading".
 */
using UnityEngine;

public class loadlevel_new : MonoBehaviour {
	
	public static string level_name;
	
	void Start () {
		
		Application.LoadLevel (level_name);
		
	}
	
}
