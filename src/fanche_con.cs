/*
 * When this trigger touches ground, it zeroes the three fuel_con values, car_speed, rot_speed and
 * the car's x velocity, resets pingjia_con, and plays a burst and a sound.
 */
using UnityEngine;

public class fanche_con : MonoBehaviour {
	
	public GameObject car;
	
	public AudioClip ex_sound;
	
	
	public virtual void OnTriggerEnter(Collider other) {
		if(other.CompareTag("ground")){
			fuel_con.basic_fuel_zhi = 0;
			fuel_con.additional_fuel_zhi = 0;
			fuel_con.boost_fuel_zhi = 0;
			car_con.car_speed = 0;
			
			Vector3 velocity = car.rigidbody.velocity;
			velocity.x = 0;
			car.rigidbody.velocity = velocity;
			car_con.rot_speed = 0;
			pingjia_con.pingjia_time_zhi = 0;
			pingjia_con.reset_text = false;
			particleEmitter.Emit();
			
			AudioSource.PlayClipAtPoint(ex_sound, transform.position,PlayerPrefs.GetInt("sound"));
			
		}
	}
	

}
