/*
 * Counts full rolls of the car while car_con.jump is true by watching which 90-degree quadrant
 * transform.eulerAngles.z is in. Two flag sequences run side by side, one for each direction:
 * 90–180, 180–270, then 270–360, or 180–270, 90–180, then 0–90. Reaching the last quadrant adds
 * one to the static rot_count, sets pingjia_time_zhi to 1 and plays rot_sound. start_count_rot
 * re-arms both sequences after each count and whenever the car is grounded.
 */
using UnityEngine;

public class car_shuju : MonoBehaviour {
	public car_con car_con;
	
	public bool shun_ni_rot;
	public bool ready_shun_ni;
	public bool final_shun_ni;
	
	public bool start_count_rot;
	
	public AudioClip rot_sound;
	
	public static int rot_count;
	
	
	public virtual void Start () {
		start_count_rot = true;
	
	}
	
	public virtual void Update () {
		if(car_con.jump){
		
		if(transform.eulerAngles.z > 90 && transform.eulerAngles.z < 180){
			if(start_count_rot){
			ready_shun_ni = false;
			}
		}
		if(transform.eulerAngles.z > 180 && transform.eulerAngles.z < 270){
			
			if((!ready_shun_ni && start_count_rot)){
			shun_ni_rot = false;
			start_count_rot = false;
			}
		}
		
		if(transform.eulerAngles.z > 270 && transform.eulerAngles.z < 360){
		
			if(!ready_shun_ni && !shun_ni_rot && !start_count_rot){
			final_shun_ni = false;
			}
		}
		
		// All flags false with start_count_rot false means the 90–180, 180–270, 270–360 sequence
		// is complete.
		if(!ready_shun_ni && !shun_ni_rot && !final_shun_ni && !start_count_rot){
		
        if(transform.eulerAngles.z > 270 || transform.eulerAngles.z < 90){
			rot_count = rot_count + 1;
				pingjia_con.pingjia_time_zhi = 1;
				pingjia_con.reset_text = false;
			start_count_rot = true;
			
			AudioSource.PlayClipAtPoint(rot_sound, transform.position,PlayerPrefs.GetInt("sound"));
			
			
		}
		}
		
		if(transform.eulerAngles.z > 180 && transform.eulerAngles.z < 270){
			if(start_count_rot){
				ready_shun_ni = true;
			}
		}
		
		
		if(transform.eulerAngles.z > 90 && transform.eulerAngles.z < 180){
			if((ready_shun_ni && start_count_rot)){
			shun_ni_rot = true;
			start_count_rot = false;
			}
		}
		
		if(transform.eulerAngles.z > 0 && transform.eulerAngles.z < 90){
			if(ready_shun_ni && shun_ni_rot && !start_count_rot){
			final_shun_ni = true;
			}
		}
		
		// All flags true with start_count_rot false means the 180–270, 90–180, 0–90 sequence is
		// complete.
		if(ready_shun_ni && shun_ni_rot && final_shun_ni && !start_count_rot){
		
        if(transform.eulerAngles.z < 90 || transform.eulerAngles.z > 270){
			rot_count = rot_count + 1;
				pingjia_con.pingjia_time_zhi = 1;
				pingjia_con.reset_text = false;
			start_count_rot = true;
			
			AudioSource.PlayClipAtPoint(rot_sound, transform.position,PlayerPrefs.GetInt("sound"));
		}
		}
		}else{
			start_count_rot = true;
		}
		
	}
}
