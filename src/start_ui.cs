/*
 * Runs the title screen's main menu and options panel from touches. A starting touch enlarges the
 * hit button to 1.1 and plays a click. An ending touch acts on it: play, panel swapping, music and
 * sound toggles, help, or the ad link. Buttons return to normal size once no fingers remain.
 */
using UnityEngine;

public class start_ui : MonoBehaviour {
	
	public GameObject option_all;
	
	public GameObject start_all;
	
	
	public GameObject botton_play;
	public GameObject botton_option;
	public GameObject botton_back;
	
	public GameObject botton_music;
	public GameObject botton_sound;
	
	public GameObject botton_help;
	
	public bool botton_reset;
	
	
	public GameObject ad_bar;
	
	
	public GameObject sound_mark,music_mark;
	
	
	public AudioClip botton_sound_a;
	
	void  Start (){
		
		// Opens on the main panel with the options hidden.
		option_all.SetActiveRecursively(false);
		start_all.SetActiveRecursively(true);
		
		// GetInt returns 0 for a missing key, so the first launch turns music and sound on and
		// records "first".
		if (PlayerPrefs.GetInt ("first") == 0)
		{
			PlayerPrefs.SetInt ("music",1);
			PlayerPrefs.SetInt ("sound",1);
			PlayerPrefs.SetInt ("first",1);
		}
		
		if (PlayerPrefs.GetInt ("sound") == 1) sound_mark.renderer.enabled = true;
		else sound_mark.renderer.enabled = false;
		
		if (PlayerPrefs.GetInt ("music") == 1) music_mark.renderer.enabled = true;
		else music_mark.renderer.enabled = false;
	}
	
	
	void Update () {
		
		

		//////////////////////比foreach好用的for迴圈//////////////////////
		for (int i = 0; i < Input.touchCount; i++) 
		{
			
		  // Rays come from the main camera and reach at most 20 units.
		  Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.touches[i].position.x,Input.touches[i].position.y,0));
	      RaycastHit hit = new RaycastHit();
		  Physics.Raycast(ray, out hit, 20);
		  
		  
		  //////////////////////手指一碰到//////////////////////
		  if(Input.touches[i].phase == TouchPhase.Began) 
		  {
              
			  
		    if (hit.collider == botton_play.collider)
			{
				// The enlarged size is press feedback. It is undone below once no touches remain.
				botton_play.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
				
				AudioSource.PlayClipAtPoint(botton_sound_a,transform.position,PlayerPrefs.GetInt ("sound"));
			}
			  
			
			
			if (hit.collider == botton_option.collider)
			{
				botton_option.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
				
				AudioSource.PlayClipAtPoint(botton_sound_a,transform.position,PlayerPrefs.GetInt ("sound"));
			}
			
			
			if (hit.collider == botton_back.collider)
			{
				botton_back.transform.localScale = new Vector3(1.1f,1.1f,1.1f);	
				
				AudioSource.PlayClipAtPoint(botton_sound_a,transform.position,PlayerPrefs.GetInt ("sound"));
			}
			
			
			if (hit.collider == botton_music.collider)
			{
				botton_music.transform.localScale = new Vector3(1.1f,1.1f,1.1f);	
				
				AudioSource.PlayClipAtPoint(botton_sound_a,transform.position,PlayerPrefs.GetInt ("sound"));
			}
			
			
			if (hit.collider == botton_sound.collider)
			{
				botton_sound.transform.localScale = new Vector3(1.1f,1.1f,1.1f);	
 				
				AudioSource.PlayClipAtPoint(botton_sound_a,transform.position,PlayerPrefs.GetInt ("sound"));
			}
						
			
			if (hit.collider == botton_help.collider)
			{
				botton_help.transform.localScale = new Vector3(1.1f,1.1f,1.1f);	
				
				AudioSource.PlayClipAtPoint(botton_sound_a,transform.position,PlayerPrefs.GetInt ("sound"));
			}
		  }
		  
		    
		  //////////////////////手指提起來//////////////////////
		  if(Input.touches[i].phase == TouchPhase.Ended)
		  {
			  
		  
		  if (hit.collider == botton_play.collider) 
		  {
			  // The first press of play goes to help once and sets "firstplay". Later presses go
			  // to "buy".
			  if (PlayerPrefs.GetInt ("firstplay") == 0)
			  {
				loadlevel_new.level_name = "help";
				PlayerPrefs.SetInt ("firstplay",1);
				Application.LoadLevel("loading");
			  }
			  else
			  {
			loadlevel_new.level_name = "buy";
			Application.LoadLevel("loading");
			  }
		  }
			  
		  
		  
		  if (hit.collider == botton_option.collider)
		  {
		   	 option_all.SetActiveRecursively(true);
		     start_all.SetActiveRecursively(false);
			  
			
		  }
			
		  
		  if (hit.collider == botton_back.collider)
		  {
		  	option_all.SetActiveRecursively(false);
		    start_all.SetActiveRecursively(true);
			
			
		  }
		  
		  // Toggles the stored value between 1 and 0 and shows or hides the mark to match. Any
		  // other stored value is left alone.
		  if (hit.collider == botton_music.collider)
		  {if (PlayerPrefs.GetInt ("music") == 1)
			 {
			   PlayerPrefs.SetInt ("music",0);
			   music_mark.renderer.enabled = false;
			 }
			 else if (PlayerPrefs.GetInt ("music") == 0)
			 {
			   PlayerPrefs.SetInt ("music",1);
			   music_mark.renderer.enabled = true;
			 }
			
			
			
		  }
		  
		  
		  // Same toggle for the sound setting, which other scripts use as the click volume.
		  if (hit.collider == botton_sound.collider)
		  {if (PlayerPrefs.GetInt ("sound") == 1)
			 {
			   PlayerPrefs.SetInt ("sound",0);
			   sound_mark.renderer.enabled = false;
			 }
			 else if (PlayerPrefs.GetInt ("sound") == 0)
			 {
			   PlayerPrefs.SetInt ("sound",1);
			   sound_mark.renderer.enabled = true;
			 }
			
		  }
			
		 
		 
		  if (hit.collider == botton_help.collider)
		  {
		    loadlevel_new.level_name = "help";
        	Application.LoadLevel("loading");	
		  }
		  
			
			if (hit.collider == ad_bar.collider)
			 {
				  // Opens a fixed link through the platform's URL handler.
				  Application.OpenURL("http://itunes.apple.com/us/app/example-app/id000000000?ls=1&mt=8");
			 }
		  }
		  
		  // Set on every frame with at least one touch, so the size reset below runs once after
		  // all fingers lift.
		  botton_reset = true;
		}
		  	
		if (Input.touchCount == 0 && botton_reset)
		{
		  botton_play.transform.localScale = new Vector3(1f,1f,1f);
		  botton_option.transform.localScale = new Vector3(1f,1f,1f);
		  botton_back.transform.localScale = new Vector3(1f,1f,1f);	
		  botton_music.transform.localScale = new Vector3(1f,1f,1f);
		  botton_sound.transform.localScale = new Vector3(1f,1f,1f);		  
		  botton_help.transform.localScale = new Vector3(1f,1f,1f);

		  // Cleared so the reset does not repeat while no touches continue.
		  botton_reset = false;
		}
		
	
	
	}
	
}
