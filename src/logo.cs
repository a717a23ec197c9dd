/*
 * Waits two seconds, then goes to "start01" through the loading scene.
 */
using UnityEngine;
using System.Collections;

public class logo : MonoBehaviour {
	
	IEnumerator Start () {
		
        yield return new WaitForSeconds(2f);	
		loadlevel_new.level_name = "start01";
        Application.LoadLevel("loading");

    }
}
