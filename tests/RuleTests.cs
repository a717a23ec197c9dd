// The rules, branches and error paths that the jobs rest on, through the player.
using UnityEngine;
using Xunit;

public class RuleTests {
	/// <summary>
	/// Returns the tank levels in the order boost, additional, basic. That is the order the tanks
	/// drain in, and the index that drained() and the expected rates use.
	/// </summary>
	static float[] tanks() {
		return new float[] { fuel_con.boost_fuel_zhi, fuel_con.additional_fuel_zhi, fuel_con.basic_fuel_zhi };
	}

	// how fast each tank drains while the ones before it are empty
	static float[] drained() {
		float[] rate = new float[3];
		// Starting each tank at 0.5 keeps it from emptying during its one-second wait, since the
		// fastest expected rate is 0.4 per second.
		fuel_con.boost_fuel_zhi = fuel_con.additional_fuel_zhi = fuel_con.basic_fuel_zhi = 0.5f;
		for (int tank = 0; tank < 3; tank++) {
			float[] before = tanks();
			Run.says("wait 1");
			float[] after = tanks();
			// Only the tank being measured may change, and the other two must match exactly. This
			// is what shows that the tanks drain one at a time.
			for (int other = 0; other < 3; other++)
				if (other != tank) Assert.Equal(before[other], after[other]);
			// The wait is one second, so the difference is the rate per second.
			rate[tank] = before[tank] - after[tank];
			// Emptying the tank just measured makes the next one the one that drains. After boost
			// and additional are zeroed, basic is the only tank left to drain.
			if (tank == 0) fuel_con.boost_fuel_zhi = 0;
			else fuel_con.additional_fuel_zhi = 0;
		}
		return rate;
	}

	[Fact]
	public void the_tanks_drain_in_turn_faster_on_the_ground_than_in_the_air() {
		Run.from("test01");
		Run.says("wait 0.1");
		float[] ground = drained();
		// The jump puts the car in the air, so the second call measures the airborne rates.
		Run.says("jump");
		float[] air = drained();
		// The first three values are the ground rates and the last three the air rates, in tank
		// order. For example, boost drains 0.4 per second on the ground but 0.1 in the air. The 3
		// passed to Assert.Equal is the number of decimal places compared.
		float[] expected = { 0.4f, 0.25f, 0.12f, 0.1f, 0.06f, 0.04f };
		for (int tank = 0; tank < 3; tank++) {
			Assert.Equal(expected[tank], ground[tank], 3);
			Assert.Equal(expected[tank + 3], air[tank], 3);
		}
	}

	[Fact]
	public void the_tanks_are_capped_and_the_car_has_no_fuel_only_when_all_three_are_empty() {
		Run.from("test01");
		Run.says("wait 0.1");
		// A value of 5 is above the cap, so after the short wait each tank must be clamped to 0.9.
		fuel_con.boost_fuel_zhi = fuel_con.additional_fuel_zhi = fuel_con.basic_fuel_zhi = 5;
		Run.says("wait 0.04");
		Assert.Equal(new float[] { 0.9f, 0.9f, 0.9f }, tanks());
		for (int tank = 0; tank < 3; tank++) {
			// Each pass empties all three tanks, checks that there is no fuel, then refills just
			// one. Any single tank is therefore enough to count as having fuel.
			fuel_con.boost_fuel_zhi = fuel_con.additional_fuel_zhi = fuel_con.basic_fuel_zhi = 0;
			Run.says("wait 0.1");
			Assert.False(fuel_con.have_fuel);
			if (tank == 0) fuel_con.boost_fuel_zhi = 0.5f;
			else if (tank == 1) fuel_con.additional_fuel_zhi = 0.5f;
			else fuel_con.basic_fuel_zhi = 0.5f;
			Run.says("wait 0.04");
			Assert.True(fuel_con.have_fuel);
		}
	}

	// the boost fuel that a landing at the angle adds
	static float landing(float angle, int flips, bool real_jump) {
		Run.from("test01");
		Run.says("wait 1", "jump");
		// With real_jump false both waits are skipped, so the car lands right after the jump. The
		// test expects no boost in that case.
		if (real_jump) Run.says("wait 0.2");
		car_shuju.rot_count = flips;
		pingjia_con.pingjia_time_zhi = 1;
		Run.tilt(angle);
		if (real_jump) Run.says("wait 0.04");
		// Zeroing boost first means the returned value is only what the landing added.
		fuel_con.boost_fuel_zhi = 0;
		Run.says("land", "wait 0.04");
		return fuel_con.boost_fuel_zhi;
	}

	[Fact]
	public void a_landing_is_graded_by_its_angle_and_pays_for_at_most_three_flips() {
		float[] angles = { 3, 12, 22, 40 };
		float[] boost = { 0.2f, 0.15f, 0.1f, 0 };
		for (int grade = 0; grade < 4; grade++) {
			// The range leaves 0.02 below the expected boost. At the ground drain of 0.4 per
			// second, the 0.04 second wait after landing can use up to 0.016.
			Assert.InRange(landing(angles[grade], 1, true), boost[grade] - 0.02f, boost[grade]);
			// Grade 0 (3 degrees) shows text_land2, grade 1 shows text_land1 and grade 2 shows
			// text_land0. Grade 3 (40 degrees) gives 2 - 3 = -1, which matches no label, so all
			// three stay hidden.
			for (int label = 0; label < 3; label++) Assert.Equal(label == 2 - grade, Run.shown("text_land" + label));
		}
		// Five flips at 0 degrees pay about 0.6, which is three times the 0.2 for one flip. The
		// count is capped at three.
		Assert.InRange(landing(0, 5, true), 0.58f, 0.6f);
		// Landing straight after the jump, with no time in the air, adds nothing. The next line
		// shows that a landing with no flips adds nothing either.
		Assert.Equal(0f, landing(0, 1, false));
		Assert.Equal(0f, landing(0, 0, true));
	}

	[Fact]
	public void a_zombie_gives_fuel_for_the_flips_in_progress() {
		// The gain for three and four flips is the same 0.012, so the gain stops growing after
		// three flips.
		float[] gain = { 0, 0.004f, 0.009f, 0.012f, 0.012f };
		for (int flips = 0; flips < 5; flips++) {
			Run.from("test01");
			Run.says("wait 0.1");
			fuel_con.additional_fuel_zhi = 0.5f;
			car_shuju.rot_count = flips;
			Run.says("hit zombie1");
			Assert.Equal(gain[flips], fuel_con.additional_fuel_zhi - 0.5f, 4);
		}
	}

	[Fact]
	public void a_turn_counts_either_way_and_five_or_more_flips_show_the_last_label() {
		Run.from("test01");
		// Holding right for one second gives exactly one flip. Holding left for 6.5 seconds must
		// give more than five, so turns count in either direction.
		Run.says("wait 1", "jump", "hold right 1");
		Assert.Equal(1, car_shuju.rot_count);
		Run.from("test01");
		Run.says("wait 1", "jump", "hold left 6.5");
		Assert.True(car_shuju.rot_count > 5);
		Assert.True(Run.shown("text_rot4"));
		Assert.False(Run.shown("text_rot3"));
	}

	[Fact]
	public void the_next_ground_never_repeats_lies_in_the_range_for_the_distance_and_starts_at_the_last_end() {
		// Each row holds the car's x position and the lowest and highest ground_id allowed there.
		int[][] ranges = { new int[] { 100, 0, 2 }, new int[] { 700, 2, 4 } };
		foreach (int[] range in ranges) {
			Run.from("test01");
			Run.says("wait 0.1");
			ground_manager grounds = (ground_manager)Run.find("ground_manager").GetComponent(typeof(ground_manager));
			Player.car.transform.position = new Vector3(range[0], 0.4f, 0);
			int placed = 0;
			for (int i = 0; i < 60; i++) {
				int last = grounds.ground_id;
				float at = grounds.ground[last].transform.position.x;
				float end = grounds.ground_end[last].transform.position.x;
				Player.frame();
				// While ground_id is unchanged, the current ground must stay where it is.
				if (grounds.ground_id == last) {
					Assert.Equal(at, grounds.ground[last].transform.position.x);
					continue;
				}
				placed++;
				// A new ground gets a different id, inside the range for the distance, and starts
				// at the previous ground's end x.
				Assert.InRange(grounds.ground_id, range[1], range[2]);
				Assert.Equal(end, grounds.ground[grounds.ground_id].transform.position.x);
			}
			Assert.True(placed >= 3);
		}
	}

	[Fact]
	public void the_shop_wraps_right_and_hides_buy_for_each_owned_item_and_for_the_set_only_when_all_are_owned() {
		// Each pass owns one of the seven upgrades. The eight items are the seven upgrades plus
		// the full set at index 7.
		for (int owned = 0; owned < 7; owned++) {
			Run.from("buy");
			PlayerPrefs.SetInt(Run.upgrades[owned], 1);
			for (int item = 0; item < 8; item++) {
				// The first item is shown after a wait, and each right tap moves on by one. Buy
				// hides only on the owned item's page, so the set stays buyable while any upgrade
				// is missing.
				Run.says(item == 0 ? "wait 0.04" : "tap botton_right");
				Assert.True(Run.find("buy_item" + item).active);
				Assert.Equal(item != owned, Run.find("botton_buy").active);
			}
		}
		Run.from("buy");
		Run.own_all();
		Run.says("tap botton_left");
		Assert.False(Run.find("botton_buy").active);
		Run.says("tap botton_right");
		// A right tap after the left tap must land on item 0 again.
		Assert.True(Run.find("buy_item0").active);
	}

	[Fact]
	public void each_item_asks_for_its_own_product_and_a_paid_one_saves_its_upgrades() {
		for (int item = 0; item < 8; item++) {
			Run.from("buy");
			string product = item < 7 ? "cz_" + Run.upgrades[item] : "cz_all";
			for (int i = 0; i < item; i++) Run.says("tap botton_right");
			// The trailing newline makes the product id match as a whole, not as the prefix of a
			// longer one.
			Assert.Contains("store: product " + product + "\n", Run.says("tap botton_buy"));
			// These two fields stand for the store's reply to a paid purchase.
			StoreKitEventListener.paid = true;
			StoreKitEventListener.product_id = product;
			Run.says("wait 0.04");
			// Buying one upgrade sets only its own key to 1. Buying the set sets all seven.
			for (int k = 0; k < 7; k++) Assert.Equal(item == k || item == 7 ? 1 : 0, PlayerPrefs.GetInt(Run.upgrades[k]));
		}
	}

	[Fact]
	public void shop_back_pause_retry_and_board_retry_go_to_test01_with_any_upgrade_else_test01_ad() {
		// The array holds pairs of a start scene and comma-separated commands: back from the shop,
		// retry from pause, and retry from the board after a crash.
		string[] routes = { "buy", "tap botton_back", "test01", "tap stop_botton,tap retry_botton", "test01", "wait 0.1,crash,wait 1,tap botton_retry" };
		// A value of -1 means nothing is owned, which must lead to test01_ad.
		for (int owned = -1; owned < 7; owned++)
			for (int route = 0; route < 6; route += 2) {
				Run.from(routes[route]);
				if (owned >= 0) PlayerPrefs.SetInt(Run.upgrades[owned], 1);
				Assert.EndsWith(owned < 0 ? "scene test01_ad\n" : "scene test01\n", Run.says(routes[route + 1].Split(',')));
			}
	}

	[Fact]
	public void a_run_under_the_best_saves_nothing_and_a_new_best_fires_once() {
		Run.from("test01");
		// A best of 5000 is above what a one-second run reaches, so nothing may be saved or
		// celebrated.
		PlayerPrefs.SetInt("best_dis", 5000);
		string said = Run.says("wait 1", "crash", "wait 3");
		Assert.Equal(5000, PlayerPrefs.GetInt("best_dis"));
		Assert.False(Run.shown("text_new"));
		Assert.DoesNotContain("new_best", said);
		Run.from("test01");
		said = Run.says("wait 1", "crash", "wait 3");
		// The second run beats the best, and its sound and particles must each fire exactly once.
		Assert.Equal(1, Run.times(said, "sound new_best_sound"));
		Assert.Equal(1, Run.times(said, "particles text_new"));
	}

	[Fact]
	public void a_touch_skips_the_count_and_shop_opens_the_shop() {
		Run.from("test01");
		Run.says("wait 0.1");
		Player.car.transform.position = new Vector3(100, 0.4f, 0);
		Run.says("crash", "wait 1");
		final_score board = (final_score)Run.find("final_score").GetComponent(typeof(final_score));
		// The count is still running, so the shown distance lies between its start and its end.
		Assert.InRange(board.dis_int, 1, 800);
		Run.says("tap final_dis");
		// A tap jumps the count straight to its final value.
		Assert.Equal(900, board.dis_int);
		Assert.EndsWith("scene buy\n", Run.says("tap botton_shop"));
	}

	[Fact]
	public void game_center_reports_once_after_sign_in_and_once_after_each_run() {
		Run.from("logo");
		Assert.Equal(1, Run.times(Run.says("wait 2.1"), "game center: score"));
		for (int run = 0; run < 2; run++) {
			// load switches scenes without a fresh boot, so each run follows the sign-in from the
			// logo scene.
			Player.load("test01");
			Assert.Equal(1, Run.times(Run.says("wait 1", "crash", "wait 3"), "game center: score"));
		}
	}

	[Fact]
	public void without_game_center_the_requests_are_dropped_and_the_button_hides() {
		Run.from("logo");
		GameCenterBinding.available = false;
		Run.says("wait 0.1");
		Player.load("test01");
		string said = Run.says("wait 1", "crash", "wait 3");
		// A board request is forced after the runs. With Game Center unavailable, it must be
		// dropped and both flags cleared.
		gamecenter_con.show_board = true;
		said += Run.says("wait 0.04");
		Assert.DoesNotContain("game center", said);
		Assert.False(Run.find("botton_gamecenter").active);
		Assert.False(gamecenter_con.do_report || gamecenter_con.show_board);
	}

	[Fact]
	public void the_leaderboard_button_asks_to_sign_in_before_the_player_is_signed_in() {
		Run.from("test01");
		gamecenter_con.gamecenter_ok = true;
		Assert.EndsWith("game center: sign in\n", Run.says("wait 1", "crash", "wait 2", "tap botton_gamecenter"));
	}

	[Fact]
	public void while_paused_no_fuel_drains_and_the_car_stands_still() {
		Run.from("test01");
		Run.says("wait 1", "tap stop_botton");
		float x = Player.car.transform.position.x;
		float[] fuel = tanks();
		Run.says("wait 1");
		Assert.Equal(x, Player.car.transform.position.x);
		// The car's position and the fuel must match exactly, not just closely.
		Assert.Equal(fuel, tanks());
	}

	[Fact]
	public void a_tap_that_meets_no_button_changes_nothing() {
		Run.from("start01");
		// A tap on a mark that is no button prints nothing and leaves the start screen up, with
		// the options closed.
		Assert.Equal("", Run.says("tap music_mark"));
		Assert.True(Run.find("start_all").active);
		Assert.False(Run.find("option_all").active);
	}
}
