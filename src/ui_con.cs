/*
 * Turns touches on the pause controls into actions: each frame it casts a ray from every touch
 * through camera_ui and compares the hit collider with the four button objects. A touch that
 * begins on a button plays the click sound at the volume stored under "sound", and a touch that
 * ends there acts on it. Pause hides the stop button, shows the mask and sets Time.timeScale to 0,
 * continue reverses all three, and retry or main menu store a scene name in
 * loadlevel_new.level_name before loading the "loading" scene.
 */
using UnityEngine;

[System.Serializable]
public class ui_con : MonoBehaviour {
	public GameObject stop_botton;
	public GameObject continue_botton;
	public GameObject retry_botton;
	public GameObject main_menu;
	
	public GameObject mask;
	public Camera camera_ui;
	
	public AudioClip botton_sound;
	
	// Use this for initialization
	public void  Start (){
		mask.SetActiveRecursively(false);
		// Time.timeScale keeps its value across scene loads, so the scene starts unpaused even if
		// it was reached while paused.
		Time.timeScale=1;
	}
	
	// Update is called once per frame
	public void  Update (){
		int touchCount = Input.touchCount;//获得触控数量
		for( var i = 0 ; i < touchCount ; i ++ ) {
			Ray ray = camera_ui.ScreenPointToRay(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, 0));//摄影机方法，返回射线（射线从指定坐标点 触控点 开始指向摄影机确定的方向）
			RaycastHit hit; //声明一个射线检测碰撞信息逻辑
			Physics.Raycast(ray, out hit,20); //send out the ray
		
			//判断 按下按钮瞬间 播放声音
			if(Input.touches[i].phase == TouchPhase.Began)//判断触屏事件
			{	
				if(hit.collider==stop_botton.collider)
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));

				if(hit.collider==continue_botton.collider)
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));

				if(hit.collider==retry_botton.collider)
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));
					
				if(hit.collider==main_menu.collider)
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));
			}
			//判断 按下按钮松开手 显示界面
			if(Input.touches[i].phase == TouchPhase.Ended)//判断触屏事件
			{	
				if(hit.collider==stop_botton.collider)
				{
					stop_botton.active=false;
					mask.SetActiveRecursively(true);
					Time.timeScale=0;
				}
				
				if(hit.collider==continue_botton.collider)
				{
					stop_botton.active=true;
					mask.SetActiveRecursively(false);
					Time.timeScale=1;
				}

				if(hit.collider==retry_botton.collider)
				{
					// Retry loads "test01" when any of the seven flags equals 1, and "test01_ad"
					// when all of them differ from 1.
					if(PlayerPrefs.GetInt("red_acc")==1 || PlayerPrefs.GetInt("green_acc")==1 || PlayerPrefs.GetInt("blue_acc")==1 || PlayerPrefs.GetInt("max_speed")==1 || PlayerPrefs.GetInt("red_fuel")==1 || PlayerPrefs.GetInt("green_fuel")==1 || PlayerPrefs.GetInt("blue_fuel")==1)
					{
						loadlevel_new.level_name="test01";
						Application.LoadLevel("loading");
					}
					
					else
					{
						loadlevel_new.level_name="test01_ad";
						Application.LoadLevel("loading");				
					}
				}
			
				if(hit.collider==main_menu.collider)
				{
					loadlevel_new.level_name="start01";
					Application.LoadLevel("loading");
				}
			}
		}
	}
}
