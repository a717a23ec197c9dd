/*
 * Update turns fuel state, ground contact and touch or a/d input into the shared static car_speed
 * and rot_speed, then applies torque and spins the two wheel objects. Ground contact is tracked by
 * the collision callbacks, which set jump. While a collision persists, car_move pushes the
 * rigidbody toward car_speed. A landing after counted rotations adds to fuel_con.boost_fuel_zhi
 * and sets a pingjia_con.land grade. car_fanche and fanche_con also change car_speed and rot_speed
 * from outside.
 */
using UnityEngine;
//車の動き
public class car_con : MonoBehaviour {
	//車本体
	public GameObject car;
	//速度
	public Vector3 delta_speed;
	
	/// <summary>
	/// This is the target forward speed, shared as a static; car_move closes the gap between it and
	/// the rigidbody's x velocity.
	/// </summary>
	public static float car_speed;
	
	public float speed;
	
	public static float rot_speed;
	
	public bool jump;
	
	public GameObject lunzi_qian;
	
	public GameObject lunzi_hou;
	
	public GameObject smork;
	
	public int screen_width;
	
	public Vector3 collision_vector;
	
	public Vector3 car_vector;
	
	public float drop_point;
	
	public car_shuju car_shuju;
	
	public float acc;
	
	public float jump_high;
	
	public bool real_jump;
	
	public AudioClip drop_sound;
	
	public float rot_multi;
	
	
	public virtual void Start () {
		//車の初期状態
		car_speed = 0;
		
		rot_speed = 0;
		
		jump = true;
		
		smork.particleEmitter.emit = false;
		
		screen_width = Screen.width;
		
		
		rot_multi = 1.8f;
		
	}

	
	public virtual void Update () {
		//静電防止ようのZ座標リセット
		Vector3 pos = transform.position;
		pos.z = 0;
		transform.position = pos;
		
		speed = car.rigidbody.velocity.x;
		
		
		
		//回転
		if(!jump){
			//煙のエミッター設定
			if(!smork.particleEmitter.emit)
				smork.particleEmitter.emit = true;
			//ガソリンを持っている時加速
			if(fuel_con.have_fuel){
				//ガソリンが減る状態
				fuel_con.car_move = true;
				//加速
				if(car_speed < all_zhi.max_speed)
				car_speed += Time.deltaTime * acc;
				else
				car_speed = all_zhi.max_speed;

				
			}else{
				// Without fuel on the ground, the target speed falls by 1 per second down to 0; in
				// the air it falls by only 0.2 per second.
				if(car_speed > 0)
					car_speed -= Time.deltaTime;
				else
					car_speed = 0;
			}
			
			
		}else{
			if(smork.particleEmitter.emit)
				smork.particleEmitter.emit = false;
			if(car_speed > 0)
				car_speed -= Time.deltaTime * 0.2f;
			else
				car_speed = 0;
		}
		
		// Steering input is read only while the car moves right faster than 0.05.
		if(car.rigidbody.velocity.x > 0.05f){
			for(int i=0; i<Input.touchCount; i++){
				// A touch on the left half of the screen pushes rot_speed toward +1 and one on the
				// right half pushes it toward -1, at 1.8 per second. From 0, rot_speed reaches a
				// limit in about 0.56 s, and several touches each add their own step.
				if(Input.touches[i].position.x < screen_width/2){
					if(rot_speed < 1)
						rot_speed += Time.deltaTime * rot_multi;
					else
						rot_speed = 1;
				}else{
					if(rot_speed > -1)
						rot_speed -= Time.deltaTime * rot_multi;
					else
						rot_speed = -1;
				}
			
			}
			if(Input.touchCount == 0 && !Input.anyKey){
				// With no touch and no key held, rot_speed eases back toward 0.
				rot_speed = Mathf.Lerp(rot_speed,0,Time.deltaTime * 3.4f);
			}
			
			
			if(Input.GetKey("a")){
				if(rot_speed < 1)
					rot_speed += Time.deltaTime * rot_multi;
				else
					rot_speed = 1;
			}
			
			if(Input.GetKey("d")){
				if(rot_speed > -1)
					rot_speed -= Time.deltaTime * rot_multi;
				else
					rot_speed = -1;
			}
		}
		
		// The same rot_speed gives more torque in the air (3500) than on the ground (2000).
		if(jump)
			rigidbody.AddTorque( transform.forward * rot_speed * 3500 * Time.deltaTime , ForceMode.Acceleration);
		else
			rigidbody.AddTorque( transform.forward * rot_speed * 2000 * Time.deltaTime , ForceMode.Acceleration);
		
		Vector3 qian_rot = lunzi_qian.transform.eulerAngles;
		// The wheels turn by car_speed * 5 degrees per frame, so they follow the target speed, not
		// the body's actual velocity.
		qian_rot.z = lunzi_qian.transform.eulerAngles.z + (car_speed * 5);
		lunzi_qian.transform.eulerAngles = qian_rot;
		
		Vector3 hou_rot = lunzi_hou.transform.eulerAngles;
		hou_rot.z = lunzi_hou.transform.eulerAngles.z + (car_speed * 5);
		lunzi_hou.transform.eulerAngles = hou_rot;
		
		RaycastHit hit = new RaycastHit();
		// On a miss, the hit is left default, so its distance is 0 and real_jump is not set. Only
		// a gap of more than 0.5 below the car marks a jump that can score on landing.
		Physics.Raycast (transform.position,-Vector3.up,out hit);
		collision_vector = hit.normal;
		car_vector = transform.up;
		jump_high = hit.distance;
		if(jump_high > 0.5f){
			real_jump = true;
		
		}
			
		// Space in the editor grants every upgrade flag, and escape clears them on any platform;
		// all_zhi picks these up only at its next Start.
		if(Application.isEditor && Input.GetKeyDown("space")){
			PlayerPrefs.SetInt("red_fuel",1);
			PlayerPrefs.SetInt("green_fuel",1);
			PlayerPrefs.SetInt("blue_fuel",1);
			
			PlayerPrefs.SetInt("red_acc",1);
			PlayerPrefs.SetInt("green_acc",1);
			PlayerPrefs.SetInt("blue_acc",1);
			
			PlayerPrefs.SetInt("max_speed",1);
		}
		
		if(Input.GetKeyDown("escape")){
			PlayerPrefs.SetInt("red_fuel",0);
			PlayerPrefs.SetInt("green_fuel",0);
			PlayerPrefs.SetInt("blue_fuel",0);
			
			PlayerPrefs.SetInt("red_acc",0);
			PlayerPrefs.SetInt("green_acc",0);
			PlayerPrefs.SetInt("blue_acc",0);
			
			PlayerPrefs.SetInt("max_speed",0);
		}
		
	}
	//移動
	public virtual void car_move(){
		// This is called on each contact frame from OnCollisionStay. For example, car_speed 6 and
		// velocity 4 give an acceleration of 2 * 300 * deltaTime along x.
		delta_speed.x = 	car_speed - ( rigidbody.velocity.x  );
		rigidbody.AddForce( delta_speed * 300 * Time.deltaTime , ForceMode.Acceleration);
	}
	
	public virtual void OnCollisionEnter(Collision collisionInfo) {
		
		// Uses car_vector and collision_vector from the last Update: the x difference between the
		// car's up axis and the ground normal below it, where 0 means landing parallel to the
		// slope.
		drop_point = Mathf.Abs(car_vector.x - collision_vector.x);
		
		
		// Scores only after at least one counted rotation and a real jump. A smaller drop_point
		// gives grade 3, 2 or 1, and the boost is paid per rotation for up to three rotations. For
		// example, two rotations with drop_point 0.1 add 0.4, five rotations add 0.6, and a
		// drop_point of 0.47 or more adds nothing.
		if(car_shuju.rot_count >= 1 && real_jump){
		if(drop_point < 0.12f){
			if(car_shuju.rot_count <= 3)
			fuel_con.boost_fuel_zhi += (0.2f * car_shuju.rot_count);
			else
			fuel_con.boost_fuel_zhi += 0.6f;
			
			pingjia_con.land = 3;
			
			AudioSource.PlayClipAtPoint(drop_sound, transform.position,PlayerPrefs.GetInt("sound"));
		}else if(drop_point < 0.3f){
			if(car_shuju.rot_count <= 3)
			fuel_con.boost_fuel_zhi += (0.15f * car_shuju.rot_count);
			else
			fuel_con.boost_fuel_zhi += 0.45f;
			
			pingjia_con.land = 2;
			
			AudioSource.PlayClipAtPoint(drop_sound, transform.position,PlayerPrefs.GetInt("sound"));
		}else if(drop_point < 0.47f){
			if(car_shuju.rot_count <= 3)
			fuel_con.boost_fuel_zhi += (0.1f * car_shuju.rot_count);
			else
			fuel_con.boost_fuel_zhi += 0.3f;
			
			pingjia_con.land = 1;
			
			AudioSource.PlayClipAtPoint(drop_sound, transform.position,PlayerPrefs.GetInt("sound"));
		}
		}
		
		jump = false;
		real_jump = false;

	}
	
	/// <summary>
	/// Drive force is applied only while touching something, so the car gets no push in the air.
	/// </summary>
	public virtual void OnCollisionStay(Collision collisionInfo) {
		//安定走行のラインでの移動
		
		car_move();
		jump = false;
		real_jump = false;
	}
	
	public virtual void OnCollisionExit(Collision collisionInfo) {
		//ジャンプ中
		jump = true;
		
		//ガソリンを回復しない
		fuel_con.car_move = false;
	}
}
