/*
 * Moves this rig onto the car and widens the orthographic view with height; for example, y = 2
 * gives 1.3 + 0.8 = 2.1.
 */
using UnityEngine;

public class camera_con : MonoBehaviour {
	public Transform car;
	
	public GameObject camera_main;
	
	public virtual void Update () {
		transform.position = car.position;
		camera_main.camera.orthographicSize = 1.3f + (car.position.y * 0.4f);
	
	}
}
