/*
 * Keeps this background level with the car on the x axis and scrolls back01's texture by the car's
 * x velocity; for example, 5 units/s adds 0.0005 to the offset each frame.
 */
using UnityEngine;

public class back_con : MonoBehaviour {
	public GameObject car;
	
	public GameObject back01;
	
	public GameObject back02;
	
	public float offset;
	
	
	public virtual void Start () {
		offset = 0;
	}

	public virtual void Update () {

		Vector3 pos = transform.position;
		pos.x = car.transform.position.x;
		transform.position = pos;

		offset = offset + (car.rigidbody.velocity.x/10000);
		
		back01.renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset,0));
		
	}
}
