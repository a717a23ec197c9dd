// One short test for each job in ../shared/jobs.md, through the player.
using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void splash_opens_the_start_menu_after_two_seconds() {
		Run.from("logo");
		// 1.9 s is 57 frames, short of two seconds; another 0.2 s adds 6 frames and passes them.
		Assert.DoesNotContain("scene loading", Run.says("wait 1.9"));
		Assert.Contains("scene loading\nscene start01", Run.says("wait 0.2"));
	}

	[Fact]
	public void play_opens_help_the_first_time_then_the_shop_and_help_opens_help() {
		Run.from("start01");
		// The first play goes through loading to help and saves music and sound as 1.
		Assert.EndsWith("scene loading\nscene help\n", Run.says("tap botton_play"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// load keeps the saved prefs, which boot would delete, so this play sees a second visit.
		Player.load("start01");
		Assert.EndsWith("scene buy\n", Run.says("tap botton_play"));
		Player.load("start01");
		Assert.EndsWith("scene help\n", Run.says("tap botton_help"));
	}

	[Fact]
	public void options_panel_opens_and_closes_and_a_pressed_button_grows_while_touched() {
		Run.from("start01");
		Run.says("tap botton_option");
		Assert.True(Run.find("botton_back").active);
		Assert.False(Run.find("botton_play").active);
		// Only a Began touch is sent, so the button stays pressed at 1.1 until the tap's Ended.
		Player.touch(Player.spot(Run.find("botton_back")), TouchPhase.Began);
		Assert.Equal(1.1f, Run.find("botton_back").transform.localScale.x);
		Run.says("tap botton_back");
		Assert.Equal(1f, Run.find("botton_back").transform.localScale.x);
		Assert.True(Run.find("botton_play").active);
		Assert.False(Run.find("botton_back").active);
	}

	[Fact]
	public void sound_and_music_toggle_their_setting_mark_and_volume() {
		Run.from("start01");
		string said = Run.says("tap botton_option", "tap botton_sound", "tap botton_music", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(Run.shown("sound_mark"));
		// The click is played at volume 0 once sound is off.
		Assert.Contains("sound botton_sound_a volume 0", said);
		Assert.Equal(0f, ((AudioSource)Run.find("music").GetComponent(typeof(AudioSource))).volume);
		Run.says("tap botton_music", "wait 1");
		Assert.True(Run.shown("music_mark"));
		Assert.Equal(1f, ((AudioSource)Run.find("music").GetComponent(typeof(AudioSource))).volume);
	}

	[Fact]
	public void ad_bar_opens_the_store_page() {
		Run.from("start01");
		// The log line names the address that was opened.
		Assert.Contains("open url http://itunes.apple.com/", Run.says("tap ad_bar"));
	}

	[Fact]
	public void help_shows_four_pages_then_returns_to_the_start_menu() {
		Run.from("help");
		// Three taps reach the last of four pages; the fourth leaves help.
		Run.says("tap help", "tap help", "tap help");
		Assert.Equal("help_tex3", Run.find("help").renderer.material.mainTexture.name);
		Assert.EndsWith("scene start01\n", Run.says("tap help"));
	}

	[Fact]
	public void shop_browses_round_the_items_and_hides_buy_for_an_owned_one() {
		Run.from("buy");
		// Set after the scene is built, then three frames let the shop read it; the shop opens on
		// the item tied to red_fuel.
		PlayerPrefs.SetInt("red_fuel", 1);
		Run.says("wait 0.1");
		Assert.False(Run.find("botton_buy").active);
		// Left from the first item wraps to the eighth; two steps right then land on the second.
		Run.says("tap botton_left");
		Assert.True(Run.find("buy_item7").active);
		Assert.False(Run.find("buy_item0").active);
		Assert.True(Run.find("botton_buy").active);
		Run.says("tap botton_right", "tap botton_right");
		Assert.True(Run.find("buy_item1").active);
	}

	[Fact]
	public void a_refused_purchase_saves_nothing_and_a_paid_one_saves_the_upgrade() {
		Run.from("buy");
		string said = Run.says("tap botton_buy");
		// The refusal comes from StoreKitBinding, then the shop plays no_sound and hides its mask.
		Assert.Contains("store: product cz_red_fuel\nstore: purchase of cz_red_fuel refused\nsound no_sound", said);
		Assert.False(Run.find("mask").active);
		Assert.Equal(0, PlayerPrefs.GetInt("red_fuel"));
		// Nothing else sets paid, so the test sets it and the product, then one frame lets the
		// shop act on it.
		StoreKitEventListener.paid = true;
		StoreKitEventListener.product_id = "cz_red_fuel";
		Assert.Contains("sound buy_sound", Run.says("wait 0.04"));
		Assert.Equal(1, PlayerPrefs.GetInt("red_fuel"));
		Assert.False(Run.find("botton_buy").active);
	}

	[Fact]
	public void shop_back_goes_to_the_game_with_the_ad_when_nothing_is_owned() {
		Run.from("buy");
		Assert.EndsWith("scene test01_ad\n", Run.says("tap botton_back"));
	}

	[Fact]
	public void owned_upgrades_raise_their_values_and_show_their_missiles() {
		Run.from("test01");
		Run.own_all();
		Run.says("wait 0.1");
		// Values expected when every upgrade is owned.
		Assert.Equal(new float[] { 1.8f, 1.8f, 3, 7.5f, 1.2f, 1.2f, 1.2f }, new float[] { all_zhi.max_red_acc, all_zhi.max_green_acc, all_zhi.max_blue_acc, all_zhi.max_speed, all_zhi.max_red_fuel, all_zhi.max_green_fuel, all_zhi.max_blue_fuel });
		Assert.True(Run.shown("daodan_speed") && Run.shown("daodan_red_fuel") && Run.shown("daodan_green_fuel") && Run.shown("daodan_blue_fuel"));
	}

	[Fact]
	public void the_car_speeds_up_to_the_top_speed_on_fuel_and_stops_without() {
		Run.from("test01");
		string said = Run.says("wait 4", "show");
		// Four seconds is 120 frames, enough to reach the top speed of 6.4.
		Assert.Equal(6.4f, car_con.car_speed);
		Assert.True(Player.car.rigidbody.velocity.x > 5);
		Assert.Contains("smork emitting", said);
		Assert.NotEqual(0f, Run.find("lunzi_qian").transform.eulerAngles.z);
		// The distance shown is x * 9 cut to a whole number: x 20.5 shows 184.
		Assert.Equal(((int)(Player.car.transform.position.x * 9)).ToString(), ((TextMesh)Run.find("dis_text").GetComponent(typeof(TextMesh))).text);
		Assert.Contains("best_text text 0", said);
		Assert.Contains("show_rot text 0     ", said);
		// With every tank empty, the next 210 frames bring the car to a stop.
		fuel_con.basic_fuel_zhi = fuel_con.additional_fuel_zhi = fuel_con.boost_fuel_zhi = 0;
		Run.says("wait 7");
		Assert.Equal(0f, car_con.car_speed);
		Assert.True(Player.car.rigidbody.velocity.x < 0.1f);
	}

	[Fact]
	public void a_finger_or_key_tilts_the_moving_car_and_the_turn_eases_off() {
		Run.from("test01");
		// The jump stops the ground from holding the car level, and 9 frames of a left touch start
		// a turn.
		Run.says("wait 1", "jump", "hold left 0.3");
		float turn = car_con.rot_speed;
		Assert.True(turn > 0);
		// An angle between 1 and 180 degrees means a turn the positive way.
		Assert.InRange(Player.car.transform.eulerAngles.z, 1, 180);
		Run.says("wait 0.5");
		Assert.InRange(car_con.rot_speed, 0, turn / 2);
		// The d key turns the other way, making rot_speed negative.
		Run.says("key d 0.5");
		Assert.True(car_con.rot_speed < 0);
	}

	[Fact]
	public void a_full_turn_in_the_air_counts_a_flip_until_the_rating_timer_runs_out() {
		Run.from("test01");
		// 36 frames of turning in the air complete one full turn.
		string said = Run.says("wait 1", "jump", "hold left 1.2", "show");
		Assert.Equal(1, car_shuju.rot_count);
		Assert.Contains("sound rot_sound", said);
		Assert.True(Run.shown("text_rot0") && Run.shown("text_rot_count"));
		Assert.Contains("gui_text_rot text 1", said);
		Assert.Contains("trail emitting", said);
		// After landing, four seconds let the rating timer run out and clear the count.
		Run.says("land", "wait 4");
		Assert.Equal(0, car_shuju.rot_count);
		Assert.False(Run.shown("text_rot0") || Run.shown("text_rot_count"));
	}

	[Fact]
	public void a_level_landing_after_a_flip_adds_boost_fuel_and_shows_its_grade() {
		Run.from("test01");
		Run.says("wait 1", "jump", "hold left 1.2");
		Run.tilt(0);
		// Each wait of 0.04 s is one frame.
		Run.says("wait 0.04");
		float before = fuel_con.boost_fuel_zhi;
		string said = Run.says("land", "wait 0.04");
		// A level landing after one flip adds between 0.18 and 0.2.
		Assert.InRange(fuel_con.boost_fuel_zhi - before, 0.18f, 0.2f);
		Assert.True(Run.shown("text_land2"));
		Assert.Contains("sound drop_sound", said);
	}

	[Fact]
	public void fuel_drains_the_boost_tank_first_and_the_bars_show_the_levels() {
		Run.from("test01");
		Run.says("wait 1");
		// After 30 frames the boost tank is about half used while the other two hold 0.9.
		Assert.InRange(fuel_con.boost_fuel_zhi, 0.45f, 0.55f);
		Assert.Equal(0.9f, fuel_con.additional_fuel_zhi);
		Assert.Equal(0.9f, fuel_con.basic_fuel_zhi);
		// Each bar's x scale equals its tank's level.
		Assert.Equal(fuel_con.boost_fuel_zhi, Run.find("boost_fuel").transform.localScale.x);
		Assert.Equal(0.9f, Run.find("basic_fuel").transform.localScale.x);
	}

	[Fact]
	public void a_hit_zombie_bursts_and_the_zombies_walk_with_a_random_look() {
		Run.from("test01");
		Run.says("wait 1");
		float step = Run.find("zombie1").renderer.material.offset.x;
		Run.says("wait 0.2");
		// The walk frame moves on 0.25 every 0.2 s and wraps at 1: 0.75 becomes 0.
		Assert.Equal((step + 0.25f) % 1, Run.find("zombie1").renderer.material.offset.x);
		Assert.StartsWith("zombie_mat", Run.find("zombie0").renderer.material.name);
		// Each zombie faces one of two ways, 0 or 180 degrees.
		Assert.Contains(Run.find("zombie0").transform.eulerAngles.y, new float[] { 0, 180 });
		string said = Run.says("hit zombie0");
		// Blood first, then the second piece's animation.
		Assert.Contains("particles blood\nanimation zombie_suikuai1 zombie_suikuai_ani0", said);
		Assert.Contains("sound zombie_die", said);
		Assert.False(Run.find("zombie0").active);
		GameObject piece = Run.find("zombie_suikuai1");
		// Pieces appear where the zombie stood; zombie0 is at x 10 of ground0.
		Assert.Equal(10f, piece.transform.position.x);
		Assert.InRange(piece.transform.localScale.x, 2.1f, 2.7f);
		Assert.InRange(piece.transform.eulerAngles.z, 280, 359);
	}

	[Fact]
	public void the_nose_into_the_ground_cuts_the_speed_and_stops_the_turn() {
		Run.from("test01");
		Run.says("wait 2");
		float speed = car_con.car_speed;
		car_con.rot_speed = 1;
		pingjia_con.pingjia_time_zhi = 1;
		// The front striking the ground gives sparks, cuts speed to a quarter and stops the turn
		// and rating timer.
		Assert.EndsWith("particles huohua\n", Run.says("hit ground0"));
		Assert.Equal(speed / 4, car_con.car_speed);
		Assert.Equal(0f, car_con.rot_speed);
		Assert.Equal(0f, pingjia_con.pingjia_time_zhi);
	}

	[Fact]
	public void a_roof_crash_loses_all_fuel_and_stops_the_car() {
		Run.from("test01");
		// The roof striking the ground empties all three tanks and halts the car at once.
		string said = Run.says("wait 1", "crash");
		Assert.Contains("particles fanche_con\nsound ex_sound", said);
		Assert.Equal(0f, fuel_con.basic_fuel_zhi + fuel_con.additional_fuel_zhi + fuel_con.boost_fuel_zhi);
		Assert.Equal(0f, Player.car.rigidbody.velocity.x);
		Run.says("wait 1.5");
		Assert.True(Run.find("botton_home").active);
	}

	[Fact]
	public void the_next_ground_segment_is_placed_at_the_end_of_the_current_one() {
		Run.from("test01");
		Run.says("wait 0.1");
		// Puts the car 5 short of ground0's end at x 30.
		Player.car.transform.position = new Vector3(25, 0.4f, 0);
		Run.says("wait 0.2");
		ground_manager grounds = (ground_manager)Run.find("ground_manager").GetComponent(typeof(ground_manager));
		Assert.InRange(grounds.ground_id, 1, 2);
		Assert.True(grounds.ground[grounds.ground_id].active);
		// The next segment starts at x 30, where ground0 ends.
		Assert.Equal(30f, grounds.ground[grounds.ground_id].transform.position.x);
	}

	[Fact]
	public void the_camera_follows_the_car_and_the_background_scrolls() {
		Run.from("test01");
		Run.says("wait 1");
		Assert.Equal(Player.car.transform.position.x, Run.find("camera_con").transform.position.x);
		// Camera size is 1.3 plus 0.4 times the car's height: 0.4 gives 1.46 and, after the jump,
		// 2.4 gives 2.26.
		Assert.Equal(1.3f + 0.4f * 0.4f, Run.find("Main Camera").camera.orthographicSize, 3);
		float offset = Run.find("back01").renderer.material.offset.x;
		Assert.True(offset > 0);
		Run.says("jump", "wait 0.04");
		Assert.Equal(1.3f + 2.4f * 0.4f, Run.find("Main Camera").camera.orthographicSize, 3);
		// In one frame the background moves by the car's x velocity divided by 10000.
		Assert.Equal(offset + Player.car.rigidbody.velocity.x / 10000, Run.find("back01").renderer.material.offset.x, 5);
	}

	[Fact]
	public void pause_stops_time_until_continue_and_main_menu_opens_the_start_menu() {
		Run.from("test01");
		Run.says("wait 1", "tap stop_botton");
		// Pausing sets the time scale to 0 and swaps the pause button for the mask's buttons.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Run.find("continue_botton").active);
		Assert.False(Run.find("stop_botton").active);
		Run.says("tap continue_botton");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Run.find("mask").active);
		Assert.EndsWith("scene start01\n", Run.says("tap stop_botton", "tap main_menu"));
	}

	[Fact]
	public void the_board_counts_up_to_the_distance_and_saves_a_new_best() {
		Run.from("test01");
		string said = Run.says("wait 1", "crash", "wait 0.85");
		// The board is still hidden 0.85 s after the crash and shown one second later.
		Assert.False(Run.shown("final_score"));
		said = Run.says("wait 1");
		int distance = (int)(Player.car.transform.position.x * 9);
		Assert.True(Run.shown("final_score"));
		Assert.False(Player.car.active || Run.find("dis_text").active);
		Assert.Contains("sound count_sound", said);
		Assert.Equal(distance.ToString(), ((TextMesh)Run.find("final_dis").GetComponent(typeof(TextMesh))).text);
		Assert.Equal(distance, PlayerPrefs.GetInt("best_dis"));
		Assert.True(Run.shown("text_new"));
		Assert.Contains("sound new_best_sound", said);
		Assert.EndsWith("scene start01\n", Run.says("tap botton_home"));
	}

	[Fact]
	public void game_center_signs_in_reports_the_best_and_opens_the_leaderboard() {
		Run.from("logo");
		Assert.Contains("game center: sign in\ngame center: score 0 to cz_distance", Run.says("wait 0.1"));
		// load rather than boot keeps the sign-in and the prefs from the logo scene.
		Player.load("test01");
		string said = Run.says("wait 1", "crash", "wait 2");
		Assert.Contains("game center: score " + PlayerPrefs.GetInt("best_dis") + " to cz_distance", said);
		Assert.EndsWith("game center: leaderboard AllTime\n", Run.says("tap botton_gamecenter"));
	}

	[Fact]
	public void escape_clears_the_upgrades_and_space_unlocks_none_in_the_player() {
		Run.from("test01");
		// Space unlocks nothing here, and escape then sets every upgrade pref back to 0.
		Run.says("key space 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("max_speed"));
		Run.own_all();
		Run.says("key escape 0.1");
		foreach (string upgrade in Run.upgrades)
			Assert.Equal(0, PlayerPrefs.GetInt(upgrade));
	}
}
