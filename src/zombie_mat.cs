/*
 * Once, after a random delay of up to one second, gives this object one of four materials with
 * about equal odds and turns it to a y angle of 0 or 180 degrees.
 */
using UnityEngine;

[System.Serializable]
public class zombie_mat : MonoBehaviour {
	public Material[] mat;
	
	public float random_zhi;
	
	public void random_mat(){
		// Bands of 0.25 choose the material, so a value of 0.6 lies above 0.5 and picks mat[1].
		random_zhi=Random.value;
		//根据随机值取白衣服 绿色的 血色的
		if(random_zhi>0.75f)
			gameObject.renderer.material=mat[0];
		
		else if(random_zhi>0.5f)
			gameObject.renderer.material=mat[1];
		
		else if(random_zhi>0.25f)
			gameObject.renderer.material=mat[2];
			
		else if(random_zhi>=0)
			gameObject.renderer.material=mat[3];
			
		//根据随机值取往左转 或者往右转
		random_zhi=Random.value;
		if(random_zhi>0.5f)
		{
			var eulerAngles = transform.eulerAngles;
			eulerAngles.y=0;
			transform.eulerAngles = eulerAngles;
		}
		else
		{
			var eulerAngles = transform.eulerAngles;
			eulerAngles.y=180;
			transform.eulerAngles = eulerAngles;
		}
		
	}
	public void Start (){
	
	 Invoke("random_mat",Random.value);
	}
}
