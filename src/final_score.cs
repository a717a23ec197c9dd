/*
 * Watches for the end of a run and then shows the score board with the run's distance. Each frame,
 * Update checks whether the car has nearly stopped while fuel_con reports no fuel. That starts a
 * short countdown. When it ends, the board turns on, the car is disabled, the stored best is
 * raised if beaten, and gamecenter_con is asked to report. The shown number then counts up to the
 * final distance and flags a new record, and touches on the home, shop or retry buttons leave
 * through the loading scene.
 */
using UnityEngine;

public class final_score : MonoBehaviour {
	
	public GameObject botton_home, botton_retry, botton_shop;
	public GameObject final_dis, final_dis_shadow;
	public GameObject best_dis, best_dis_shadow;
	public Camera camera_ui;
	public GameObject car;
	
	public bool show_final_score;
	
	public bool count_time;
	/// <summary>
	/// Seconds left before the board opens. Start sets this to 2, but the end-of-run check sets it
	/// to 0.9 before the countdown begins.
	/// </summary>
	public float time_left;
	
	public GameObject[] all_done;

	public TextMesh textmesh;
	
	public GameObject text_new;
	
	
	public int dis_int;
	public float dis_float;
	/// <summary>
	/// Final distance: the car's x position times 9, truncated to an int. For example, x = 100.5
	/// gives 904.
	/// </summary>
	public int final_dis_zhi;

	
	/// <summary>
	/// Best distance as read in Start, so the record check still compares against the earlier best
	/// after PlayerPrefs is overwritten below.
	/// </summary>
	public int old_best;
	
	public AudioClip count_sound, new_best_sound;
	public bool new_best;
	
	public AudioClip botton_sound;
	
	public GameObject gamecenter_all;
	

	void  Start (){
		// The board stays hidden until the countdown ends.
		renderer.enabled = false;
		show_final_score = false;
		
		count_time = false;
		time_left = 2f;
		
		new_best = false;
		
		textmesh  = best_dis.GetComponent(typeof(TextMesh)) as TextMesh;
		// Formatting an int with "f0" gives the plain whole number.
		textmesh.text = PlayerPrefs.GetInt ("best_dis").ToString( "f0" );
		
		textmesh  = best_dis_shadow.GetComponent(typeof(TextMesh)) as TextMesh;
		textmesh.text = PlayerPrefs.GetInt ("best_dis").ToString( "f0" );	
		
		old_best = PlayerPrefs.GetInt ("best_dis");
		
		gamecenter_all.SetActiveRecursively(false);
	}
	
	
	void Update () {
		
		if(Input.GetKeyDown("space")){
		}


		// The run counts as over when x velocity is below 0.1 (negative velocity included) and no
		// fuel is left. The count_time guard makes this block run only once.
		if (car.rigidbody.velocity.x < 0.1f && !fuel_con.have_fuel && !count_time)
		{
			count_time = true;
			// Exactly five entries are indexed, so all_done needs at least five elements.
			for (int i = 0; i < 5; i++) {
				all_done[i].SetActiveRecursively(false);			
			}
			time_left = 0.9f;	
		}

		
		//////////////////////倒數時間計時//////////////////////
		if (count_time && time_left > 0) 
		{
			time_left -= Time.deltaTime;
		}
		
		//////////////////////開啟積分板//////////////////////
		if (time_left <= 0 && !show_final_score)
		{
			
			// This block runs once, because show_final_score is set here. time_left only drops
			// while count_time is true, so the board waits for the end-of-run check.
			renderer.enabled = true;
			gameObject.SetActiveRecursively(true);
			
			gamecenter_all.SetActiveRecursively(true);
			
			show_final_score = true;
			dis_int = 0;
			dis_float = 0f;
			 final_dis_zhi = (int)(car.transform.position.x*9);	
			
			// The car is disabled after its position is read, so final_dis_zhi holds the final distance.
			car.SetActiveRecursively(false);
			
			
			// Only a strictly larger distance replaces the stored best.
			if (final_dis_zhi > PlayerPrefs.GetInt ("best_dis"))
			PlayerPrefs.SetInt ("best_dis",final_dis_zhi);	
			
			
			//////////////////////送分數到gamecenter//////////////////////
			gamecenter_con.do_report = true;
		}
		
		if (show_final_score && time_left <= 0)
		{
			//////////////////////跑分數//////////////////////
			if (dis_int < final_dis_zhi) 
			{
				// Counts up at 700 per second, so 1400 takes about two seconds. The clamp below
				// stops it from overshooting the final value.
				dis_float += Time.deltaTime*700;
				if (dis_float > final_dis_zhi) dis_float = final_dis_zhi;
				// Plays the count clip every frame while counting. The volume is the stored
				// "sound" setting (0 or 1).
				AudioSource.PlayClipAtPoint(count_sound,transform.position,PlayerPrefs.GetInt ("sound"));
			}
			else dis_float = final_dis_zhi;
			dis_int = (int)dis_float;
			
			
			//////////////////////破紀錄跳嘴嘴//////////////////////
			if (dis_int > old_best)
			{
				// Uses the animated value, so the record badge appears when the count passes the
				// old best. The new_best flag limits the sound and particle burst to one time.
				text_new.renderer.enabled = true;
				if (!new_best)
				{
					AudioSource.PlayClipAtPoint(new_best_sound,transform.position,PlayerPrefs.GetInt ("sound"));
					text_new.particleEmitter.Emit();
				  	new_best = true;
				}
			}
			
			
			//////////////////////比foreach好用的for迴圈//////////////////////
			for (int i = 0; i < Input.touchCount; i++) 
			{
				
				// Each touch is cast from the UI camera, reaching at most 20 units.
				Ray ray = camera_ui.ScreenPointToRay(new Vector3(Input.touches[i].position.x,Input.touches[i].position.y,0));
				RaycastHit hit = new RaycastHit();
				Physics.Raycast(ray, out hit, 20);
				
				
					
				//////////////////////TouchPhase.Began//////////////////////
				if(Input.touches[i].phase == TouchPhase.Began) 
				{
					if (hit.collider == botton_home.collider) AudioSource.PlayClipAtPoint(botton_sound,transform.position,PlayerPrefs.GetInt ("sound"));
					if (hit.collider == botton_shop.collider) AudioSource.PlayClipAtPoint(botton_sound,transform.position,PlayerPrefs.GetInt ("sound"));
					if (hit.collider == botton_retry.collider) AudioSource.PlayClipAtPoint(botton_sound,transform.position,PlayerPrefs.GetInt ("sound"));
					

					
					// Any new touch skips the count-up by jumping straight to the final value.
					dis_float = final_dis_zhi;
				}
				
					
				
				//////////////////////TouchPhase.Ended//////////////////////
				if(Input.touches[i].phase == TouchPhase.Ended)
				{
					if (hit.collider == botton_home.collider) 
					{
						// Scene changes go through "loading", which loads whatever
						// loadlevel_new.level_name holds.
						loadlevel_new.level_name = "start01";
	        			Application.LoadLevel("loading");
					}
				
					
					if (hit.collider == botton_shop.collider) 
					{ 
					loadlevel_new.level_name = "buy";
					Application.LoadLevel("loading");
					}

					
					if (hit.collider == botton_retry.collider) 
					{ 
						// Retry loads "test01" if any of these seven stored keys equals 1, and
						// "test01_ad" otherwise.
						if(
						PlayerPrefs.GetInt ("red_acc") == 1 || 
						PlayerPrefs.GetInt ("green_acc") == 1 ||
						PlayerPrefs.GetInt ("blue_acc") == 1 ||
						PlayerPrefs.GetInt ("max_speed") == 1 ||
						PlayerPrefs.GetInt ("red_fuel") == 1 ||
						PlayerPrefs.GetInt ("green_fuel") == 1 ||
						PlayerPrefs.GetInt ("blue_fuel") == 1
						)
						{
							loadlevel_new.level_name = "test01";
							Application.LoadLevel("loading");
						}
						else
						{
							loadlevel_new.level_name = "test01_ad";
							Application.LoadLevel("loading");
						}
					}	
				}

						
				
			}

			
			//////////////////////經典的數字轉成字串//////////////////////
			textmesh = final_dis.GetComponent(typeof(TextMesh)) as TextMesh;
			// The main text and its shadow both get the same value.
			textmesh.text = dis_int.ToString( "f0" );
			
			
			textmesh = final_dis_shadow.GetComponent(typeof(TextMesh)) as TextMesh;
			textmesh.text = dis_int.ToString( "f0" );
		}
	}

}
