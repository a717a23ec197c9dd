/*
 * Steps through help images on each finished touch, playing a click when a touch starts. After the
 * last image it returns to the start scene.
 */
using UnityEngine;

public class help : MonoBehaviour {
	
	public Texture2D[] help_tex;
	public int tex_id;
	
	public AudioClip botton_sound;
	
	void Start () {
		tex_id = 0;
		renderer.material.mainTexture = help_tex[tex_id];
	}
	
	
	void Update () {
		
		
		//////////////////////比foreach好用的for迴圈//////////////////////
		for (int i = 0; i < Input.touchCount; i++) 
		{
			
			
		  //////////////////////手指一碰到//////////////////////
		  if(Input.touches[i].phase == TouchPhase.Began) AudioSource.PlayClipAtPoint(botton_sound,transform.position,PlayerPrefs.GetInt ("sound"));
		  
		    
		  //////////////////////手指提起來//////////////////////
		  if(Input.touches[i].phase == TouchPhase.Ended)
		  {
		
          // Pages run from 0 to 3, so help_tex needs at least four textures. A touch ending
          // anywhere on the fourth page leaves.
          if (tex_id < 3)
		  {
			tex_id++;
			renderer.material.mainTexture = help_tex[tex_id]; 
		  }
		  else
		  {
			loadlevel_new.level_name = "start01";
        	Application.LoadLevel("loading");
		  }
		  }
		}
	}
}
