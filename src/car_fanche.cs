/*
 * Touching ground cuts car_speed to a quarter, stops steering, fires a spark burst and resets
 * pingjia_con. Touching a zombie sprays blood at a random angle, passes the zombie's position to
 * zombie_suikuai_con, plays a death clip, deactivates the zombie and adds fuel based on the
 * rotation count.
 */
using UnityEngine;

public class car_fanche : MonoBehaviour {
	
	public GameObject huohua;
	
	public GameObject blood;
	
	public GameObject zombie_suikuai_all;
	
	public AudioClip[] zombie_die;
	
	public int zombie_die_id;
	
	
	public virtual void Start () {
		
		zombie_die_id = 0;
	
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		
		if(other.CompareTag("ground")){
			car_con.car_speed *= 0.25f;
			car_con.rot_speed = 0;
			
			huohua.particleEmitter.Emit();
			pingjia_con.pingjia_time_zhi = 0;
			pingjia_con.reset_text = false;
		}else if(other.CompareTag("zombie")){
			
			Vector3 blood_rot = blood.transform.eulerAngles;
			blood_rot.z = Random.Range(0,360);
			blood.transform.eulerAngles = blood_rot;
			
			blood.particleEmitter.Emit();
			
			
			zombie_suikuai_con zombie_suikuai = (zombie_suikuai_con)zombie_suikuai_all.GetComponent(typeof(zombie_suikuai_con));
			
			zombie_suikuai.suikuai(other.transform.position);
			
			
			
			// Random.Range with ints excludes the maximum, so ids run from 0 to 5 and zombie_die
			// needs at least six clips.
			zombie_die_id = Random.Range(0,6);
			
			AudioSource.PlayClipAtPoint(zombie_die[zombie_die_id], transform.position,PlayerPrefs.GetInt("sound"));
			
			other.gameObject.active = false;
			
			// One rotation adds 0.004, two add 0.009, three or more add 0.012, and zero rotations
			// add nothing.
			if(car_shuju.rot_count == 1)
				fuel_con.additional_fuel_zhi += 0.004f;
			else if(car_shuju.rot_count == 2)
				fuel_con.additional_fuel_zhi += 0.009f;
			else if(car_shuju.rot_count >= 3)
				fuel_con.additional_fuel_zhi += 0.012f;
			
		}
		
	}
	
	public virtual void OnTriggerExit(Collider other) {
		
		
		if(other.CompareTag("ground")){
			
		}
	}
}
