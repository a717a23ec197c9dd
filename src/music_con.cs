/*
 * Once a second, sets the attached audio to full or silent from the stored "music" setting, so a
 * change applies within a second.
 */
using UnityEngine;

public class music_con : MonoBehaviour {
	
		
	public void music () {
		
		if (PlayerPrefs.GetInt ("music") == 1) audio.volume = 1f;
		else audio.volume = 0f;
	}
	
	void Start(){
		
		InvokeRepeating ("music", 0, 1);	
	}
	
}
