/*
 * Drives the rotation-rating display from car_shuju.rot_count. A timer bar, capped at 1, drains
 * faster as rotations grow. While it is above zero the trail emits; at zero the count resets and
 * the trail stops. reset_text limits each rotation-label change to once until it is cleared.
 * Landing labels appear when the static land is set, after which land is cleared.
 */
using UnityEngine;

public class pingjia_con : MonoBehaviour {
	
	/// <summary>
	/// Static so other scripts can add time. Any value above 1 is cut to 1 at the start of the next
	/// frame.
	/// </summary>
	public static float pingjia_time_zhi;
	public GameObject pingjia_time;
	
	public GameObject[] text_rot;
	
	public GameObject text_rot_count;
	
	
	public static bool reset_text;
	public bool reset_time;
	
	public GameObject gui_text_rot, gui_text_rot_shadow;
	
	public GameObject trail;
	
	public GameObject[] text_land;
	
	public static int land;
	

	void Start () {
		
		pingjia_time_zhi = 0;
		trail.particleEmitter.emit = false;
		
		land = 0;
	}
	
	
	void Update () {
	
	
	  if (pingjia_time_zhi > 1) pingjia_time_zhi = 1;
	  
	  
	  if (pingjia_time_zhi > 0)
	  {
		  // The drain rate is 0.3 plus 0.05 per rotation, per second. With 4 rotations it is 0.5,
		  // so a full bar empties in 2 seconds.
		  pingjia_time_zhi -= Time.deltaTime*(0.3f+car_shuju.rot_count*0.05f);

		  reset_time = false;
		  
		  if (!trail.particleEmitter.emit)trail.particleEmitter.emit = true;
	  }
	  else
	  {   
	      pingjia_time_zhi = 0;
		  
		  car_shuju.rot_count = 0;
		  
		  // reset_time lets expiry clear reset_text just once, so the label clean-up below runs
		  // once per expiry.
		  if (!reset_time)
		  {
			 reset_text = false;
		     reset_time = true;
		  }
		  
		  
		  if (trail.particleEmitter.emit)trail.particleEmitter.emit = false;
	  }
	  
	  Vector3 time_scale = pingjia_time.transform.localScale;
	  time_scale.x = pingjia_time_zhi;
	  pingjia_time.transform.localScale = time_scale;
	  
	  
	  
	  if (car_shuju.rot_count > 0 && !reset_text)
	  {
		  
		  for (int i = 0; i < 5; i++) 
		  {
			  text_rot[i].renderer.enabled = false;	
		  }
		  
		  if (!text_rot_count.renderer.enabled) 
		  {
			  
			  text_rot_count.renderer.enabled = true;
			  gui_text_rot.renderer.enabled = true;
			  gui_text_rot_shadow.renderer.enabled = true;
		  
		  }
		  
		  
	  	  // Counts above five show the fifth label, so text_rot needs five entries.
	  	  if (car_shuju.rot_count <= 5) 		
		  text_rot[car_shuju.rot_count-1].renderer.enabled = true;
		  else
		  text_rot[4].renderer.enabled = true;
		  
		  
		  // Further label updates are blocked until reset_text is cleared again.
		  reset_text = true;
	  }
	  
	  else if (car_shuju.rot_count == 0  && !reset_text && pingjia_time_zhi == 0)
	  {
		  
		  // Reached after expiry with no rotations. It hides the count, all rotation labels and
		  // the landing labels.
		  if (text_rot_count.renderer.enabled) 
		  {
			  text_rot_count.renderer.enabled = false;
			  
			  gui_text_rot.renderer.enabled = false;
			  gui_text_rot_shadow.renderer.enabled = false;
		  }
		  
		  for (int i = 0; i < 5; i++) 
		  {   
			  
			  text_rot[i].renderer.enabled = false;	
		  
		  } 
		  
		  for (int i = 0; i < 3; i++) 
		  {
			  text_land[i].renderer.enabled = false;	
		  }
		  
		  reset_text = true;	
	  }
	  
	  if (land > 0)
	  {
		  for (int i = 0; i < 3; i++) 
		  {
			  text_land[i].renderer.enabled = false;	
		  }
		  // A land value of 1 to 3 selects one landing label. Zeroing land shows it just once per
		  // value set.
		  text_land[land-1].renderer.enabled = true;
		  land = 0;
	  }
	  
	  	  
	  TextMesh textmesh = gui_text_rot.GetComponent(typeof(TextMesh)) as TextMesh;
	  textmesh.text = car_shuju.rot_count.ToString( "f0" );
	  
	  textmesh = gui_text_rot_shadow.GetComponent(typeof(TextMesh)) as TextMesh;
	  textmesh.text = car_shuju.rot_count.ToString( "f0" );
	}
}
