// The scenes, built in code as the engine would load them from the scene files, which aren't written: plain
// objects with the components that their scripts use, named after the fields that hold them. Textures,
// materials and clips are blank placeholders named likewise. Buttons sit apart, so that a tap meets one.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The parent is set before the local position, so x and y are relative to it; z is always 0.
	/// </summary>
	static GameObject add(string name, GameObject parent, float x, float y) {
		GameObject thing = new GameObject(name);
		if (parent != null) thing.transform.parent = parent.transform;
		thing.transform.localPosition = new Vector3(x, y, 0);
		return thing;
	}

	/// <summary>
	/// Adds a Renderer whose material takes the object's name.
	/// </summary>
	static GameObject seen(string name, GameObject parent, float x, float y) {
		GameObject thing = add(name, parent, x, y);
		thing.AddComponent<Renderer>().material = new Material { name = name };
		return thing;
	}

	/// <summary>
	/// Adds a Collider to a rendered object.
	/// </summary>
	static GameObject button(string name, GameObject parent, float x, float y) {
		GameObject thing = seen(name, parent, x, y);
		thing.AddComponent<Collider>();
		return thing;
	}

	/// <summary>
	/// Player.show prints this text only while the renderer is enabled.
	/// </summary>
	static GameObject text(string name, GameObject parent, float x, float y) {
		GameObject thing = seen(name, parent, x, y);
		thing.AddComponent<TextMesh>();
		return thing;
	}

	/// <summary>
	/// No renderer: show lists it only while it emits.
	/// </summary>
	static GameObject emitter(string name, GameObject parent, float x, float y) {
		GameObject thing = add(name, parent, x, y);
		thing.AddComponent<ParticleEmitter>();
		return thing;
	}

	/// <summary>
	/// The z of -10 overwrites the position that add set.
	/// </summary>
	static Camera camera(string name, float y) {
		GameObject thing = add(name, null, 0, y);
		thing.transform.localPosition = new Vector3(0, y, -10);
		return thing.AddComponent<Camera>();
	}

	static Camera main_camera() {
		Camera eye = camera("Main Camera", 0);
		eye.gameObject.tag = "MainCamera";
		return eye;
	}

	static AudioClip clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Both the start menu and the game get their own "music" object.
	/// </summary>
	static void music() {
		GameObject music = add("music", null, 0, 0);
		music.AddComponent<AudioSource>();
		music.AddComponent<music_con>();
	}

	/// <summary>
	/// True for every known name, false otherwise; test01 and test01_ad build the same scene.
	/// </summary>
	public static bool build(string scene) {
		if (scene == "logo") {
			seen("logo", null, 0, 0).AddComponent<logo>();
			add("gamecenter", null, 0, 0).AddComponent<gamecenter_con>();
		}
		else if (scene == "loading") add("loadlevel_new", null, 0, 0).AddComponent<loadlevel_new>();
		else if (scene == "start01") start01();
		else if (scene == "help") {
			main_camera();
			help pages = seen("help", null, 0, 0).AddComponent<help>();
			pages.help_tex = new Texture2D[4];
			// Four page textures, help_tex0 to help_tex3.
			for (int i = 0; i < 4; i++) pages.help_tex[i] = new Texture2D { name = "help_tex" + i };
			pages.botton_sound = clip("botton_sound");
		}
		else if (scene == "buy") buy();
		else if (scene == "test01" || scene == "test01_ad") game();
		else return false;
		return true;
	}

	/// <summary>
	/// Both panels sit under start_ui and are active when built; buttons in each are spread
	/// vertically or horizontally so their places differ.
	/// </summary>
	static void start01() {
		main_camera();
		GameObject menu = add("start_ui", null, 0, 0);
		start_ui ui = menu.AddComponent<start_ui>();
		ui.start_all = add("start_all", menu, 0, 0);
		// The start panel's buttons stand at y 2, 0.5, -1 and -4 on one column.
		ui.botton_play = button("botton_play", ui.start_all, 0, 2);
		ui.botton_option = button("botton_option", ui.start_all, 0, 0.5f);
		ui.botton_help = button("botton_help", ui.start_all, 0, -1);
		ui.ad_bar = button("ad_bar", ui.start_all, 0, -4);
		ui.option_all = add("option_all", menu, 0, 0);
		ui.botton_back = button("botton_back", ui.option_all, 0, -2.5f);
		// Music on the left, sound on the right, each mark 1.5 above its button.
		ui.botton_music = button("botton_music", ui.option_all, -2, 1);
		ui.botton_sound = button("botton_sound", ui.option_all, 2, 1);
		ui.music_mark = seen("music_mark", ui.option_all, -2, 2.5f);
		ui.sound_mark = seen("sound_mark", ui.option_all, 2, 2.5f);
		ui.botton_sound_a = clip("botton_sound_a");
		music();
	}

	static void buy() {
		main_camera();
		GameObject shop = add("buy_ui", null, 0, 0);
		buy_ui ui = shop.AddComponent<buy_ui>();
		ui.botton_buy = button("botton_buy", shop, 0, -3);
		ui.botton_back = button("botton_back", shop, -6, -4);
		ui.botton_left = button("botton_left", shop, -5, 0);
		ui.botton_right = button("botton_right", shop, 5, 0);
		// All eight items share the spot (0, 1); only the four buttons are spread out.
		ui.buy_item = new GameObject[8];
		for (int i = 0; i < 8; i++) ui.buy_item[i] = seen("buy_item" + i, shop, 0, 1);
		ui.mask = seen("mask", shop, 0, 0);
		ui.buy_sound = clip("buy_sound");
		ui.no_sound = clip("no_sound");
		ui.botton_sound = clip("botton_sound");
	}

	static void game() {
		// Raised 0.4 above the ground's top at y 0; Player.load takes this height as ground_high.
		GameObject car = seen("car", null, 0, 0.4f);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>().size = new Vector3(1, 0.5f, 1);
		car_con drive = car.AddComponent<car_con>();
		car_shuju flips = car.AddComponent<car_shuju>();
		// car_con and car_shuju each hold the other.
		drive.car = car;
		drive.car_shuju = flips;
		flips.car_con = drive;
		drive.lunzi_qian = seen("lunzi_qian", car, 0.35f, -0.2f);
		drive.lunzi_hou = seen("lunzi_hou", car, -0.35f, -0.2f);
		drive.smork = emitter("smork", car, -0.6f, 0);
		drive.drop_sound = clip("drop_sound");
		flips.rot_sound = clip("rot_sound");

		// the two triggers: the car's front and its roof
		GameObject front = add("car_fanche", car, 0.6f, 0);
		front.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 1);
		car_fanche hits = front.AddComponent<car_fanche>();
		hits.huohua = emitter("huohua", front, 0, 0);
		hits.blood = emitter("blood", front, 0, 0);
		hits.zombie_die = new AudioClip[6];
		for (int i = 0; i < 6; i++) hits.zombie_die[i] = clip("zombie_die" + i);
		// An emitter object, so its particles log under the name fanche_con; Player's "crash"
		// sends to it by that name.
		GameObject top = emitter("fanche_con", car, 0, 0.35f);
		top.AddComponent<Collider>().size = new Vector3(0.6f, 0.2f, 1);
		fanche_con crash = top.AddComponent<fanche_con>();
		crash.car = car;
		crash.ex_sound = clip("ex_sound");

		all_zhi upgrades = add("all_zhi", null, 0, 0).AddComponent<all_zhi>();
		// The four upgrade objects sit on the car at y 0.3, spaced 0.1 apart along x from 0 to
		// -0.4.
		upgrades.daodan_speed = seen("daodan_speed", car, 0, 0.3f);
		upgrades.daodan_red_fuel = seen("daodan_red_fuel", car, -0.2f, 0.3f);
		upgrades.daodan_green_fuel = seen("daodan_green_fuel", car, -0.3f, 0.3f);
		upgrades.daodan_blue_fuel = seen("daodan_blue_fuel", car, -0.4f, 0.3f);

		// segments 30 long, the top of the ground at y 0, two zombies on each
		ground_manager grounds = add("ground_manager", null, 0, 0).AddComponent<ground_manager>();
		grounds.car = car;
		grounds.ground = new GameObject[5];
		grounds.ground_end = new GameObject[5];
		// One set of four materials shared by every zombie and by zombie_manger.
		Material[] looks = new Material[4];
		for (int i = 0; i < 4; i++) looks[i] = new Material { name = "zombie_mat" + i };
		// All five segments start at the origin; the box centred at (15, -0.5) and sized (30, 1)
		// spans x 0 to 30 and y -1 to 0.
		for (int i = 0; i < 5; i++) {
			GameObject ground = seen("ground" + i, null, 0, 0);
			ground.tag = "ground";
			Collider box = ground.AddComponent<Collider>();
			box.center = new Vector3(15, -0.5f, 0);
			box.size = new Vector3(30, 1, 1);
			grounds.ground[i] = ground;
			// ground_end marks x 30 of its segment.
			grounds.ground_end[i] = add("ground_end" + i, ground, 30, 0);
			for (int j = 0; j < 2; j++) {
				// Zombies stand at x 10 and 20 of each segment; segment 2's second one is zombie5.
				// Being buttons, they have colliders for "hit".
				GameObject zombie = button("zombie" + (i * 2 + j), ground, 10 + j * 10, 0.3f);
				zombie.tag = "zombie";
				zombie.AddComponent<zombie_mat>().mat = looks;
			}
			// Segments 1 to 4 and their zombies start inactive; ground0 is the only one in play.
			if (i > 0) ground.SetActiveRecursively(false);
		}
		add("zombie_manger", null, 0, 0).AddComponent<zombie_manger>().zombie_mat = looks;
		GameObject pieces = add("zombie_suikuai_all", null, 0, 0);
		zombie_suikuai_con suikuai = pieces.AddComponent<zombie_suikuai_con>();
		suikuai.zombie_suikuai = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// Ten pieces wait at y -5, each with an Animation.
			suikuai.zombie_suikuai[i] = seen("zombie_suikuai" + i, pieces, 0, -5);
			suikuai.zombie_suikuai[i].AddComponent<Animation>();
		}
		hits.zombie_suikuai_all = pieces;

		GameObject tanks = add("fuel_con", null, 0, 0);
		fuel_con fuel = tanks.AddComponent<fuel_con>();
		fuel.basic_fuel = seen("basic_fuel", tanks, 0, 0);
		fuel.additional_fuel = seen("additional_fuel", tanks, 0, 0);
		fuel.boost_fuel = seen("boost_fuel", tanks, 0, 0);
		fuel.car_con = drive;

		GameObject back = add("back_con", null, 0, 0);
		back_con scroll = back.AddComponent<back_con>();
		scroll.car = car;
		scroll.back01 = seen("back01", back, 0, 0);
		scroll.back02 = seen("back02", back, 0, 0);

		// The main camera is made a child of camera_con; both start at x and y 0, so its place
		// does not depend on how the parent change treats positions.
		GameObject follow = add("camera_con", null, 0, 0);
		camera_con view = follow.AddComponent<camera_con>();
		view.car = car.transform;
		view.camera_main = main_camera().gameObject;
		view.camera_main.transform.parent = follow.transform;

		GameObject hud = add("gui_text_con", null, 0, 0);
		gui_text_con texts = hud.AddComponent<gui_text_con>();
		texts.dis_text = text("dis_text", hud, 0, 0);
		texts.dis_text_shadow = text("dis_text_shadow", hud, 0, 0);
		texts.best_text = text("best_text", hud, 0, 0);
		texts.best_text_shadow = text("best_text_shadow", hud, 0, 0);
		texts.car = car;

		GameObject rating = add("pingjia_con", null, 0, 0);
		pingjia_con grade = rating.AddComponent<pingjia_con>();
		grade.pingjia_time = seen("pingjia_time", rating, 0, 0);
		grade.text_rot = new GameObject[5];
		for (int i = 0; i < 5; i++) grade.text_rot[i] = seen("text_rot" + i, rating, 0, 0);
		grade.text_rot_count = seen("text_rot_count", rating, 0, 0);
		grade.gui_text_rot = text("gui_text_rot", rating, 0, 0);
		grade.gui_text_rot_shadow = text("gui_text_rot_shadow", rating, 0, 0);
		grade.trail = emitter("trail", car, -0.5f, 0);
		grade.text_land = new GameObject[3];
		for (int i = 0; i < 3; i++) grade.text_land[i] = seen("text_land" + i, rating, 0, 0);

		// Its GUIText is printed by show even though the object has no renderer.
		GameObject debug = add("show_rot", null, 0, 0);
		debug.AddComponent<GUIText>();
		show_rot line = debug.AddComponent<show_rot>();
		line.car_shuju = flips;
		line.car = car;
		music();

		// the user interface, far above the ground, seen by its own camera
		Camera eye = camera("camera_ui", 100);
		ui_con pause = eye.gameObject.AddComponent<ui_con>();
		pause.camera_ui = eye;
		// Pause button at (6, 104); continue, retry and menu sit 2 above the mask at x -3, 0 and
		// 3.
		pause.stop_botton = button("stop_botton", null, 6, 104);
		pause.mask = seen("mask", null, 0, 100);
		pause.continue_botton = button("continue_botton", pause.mask, -3, 2);
		pause.retry_botton = button("retry_botton", pause.mask, 0, 2);
		pause.main_menu = button("main_menu", pause.mask, 3, 2);
		pause.botton_sound = clip("botton_sound");

		GameObject board = seen("final_score", null, 0, 100);
		final_score score = board.AddComponent<final_score>();
		// The board's buttons lie 3 below it, at x -3, 0 and 3; the leaderboard button is at x 6.
		score.botton_home = button("botton_home", board, -3, -3);
		score.botton_retry = button("botton_retry", board, 0, -3);
		score.botton_shop = button("botton_shop", board, 3, -3);
		score.final_dis = text("final_dis", board, 0, 0);
		score.final_dis_shadow = text("final_dis_shadow", board, 0, 0);
		score.best_dis = text("best_dis", board, 0, -1);
		score.best_dis_shadow = text("best_dis_shadow", board, 0, -1);
		score.text_new = seen("text_new", board, 2, -1);
		score.text_new.AddComponent<ParticleEmitter>();
		score.gamecenter_all = add("gamecenter_all", board, 0, 0);
		gamecenter_botton leaderboard = score.gamecenter_all.AddComponent<gamecenter_botton>();
		leaderboard.botton_gamecenter = button("botton_gamecenter", score.gamecenter_all, 6, -3);
		leaderboard.camera_use = eye;
		score.camera_ui = eye;
		score.car = car;
		// The driving screen's pause button and distance texts, grouped on the board.
		score.all_done = new GameObject[] { pause.stop_botton, texts.dis_text, texts.dis_text_shadow, texts.best_text, texts.best_text_shadow };
		score.count_sound = clip("count_sound");
		score.new_best_sound = clip("new_best_sound");
		score.botton_sound = clip("botton_sound");
		// Switches off the board with everything under it, then the board alone back on, so its
		// script runs while its buttons and texts stay off.
		board.SetActiveRecursively(false);
		board.active = true;
		score.text_new.renderer.enabled = false;
	}
}
