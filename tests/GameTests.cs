/*
 * Drives the game through Program.Play command lines and checks the scene index, saved settings,
 * what the GUI drew in the last frame and what was printed. Each test starts from the Launch in
 * its constructor, and the helpers wrap the menu clicks, placing a deer straight ahead and
 * shooting it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests run one at a time, each on a fresh launch.
public class GameTests
{
	readonly StringWriter output = new();

	public GameTests()
	{
		// Boot leaves game scripts' static fields alone, so these flags would carry over from an
		// earlier test.
		MainGame.isPause = Global.isSucess = AttackOnPlayer.attack = false;
		// Captured so that printed calls, such as the ad and URL lines, can be asserted on.
		Console.SetOut(output);
		Program.Launch();
	}

	static void Play(params string[] lines) => Array.ForEach(lines, Program.Play);
	static bool Drawn(string item) => GUI.drawn.Any(d => d.StartsWith(item));
	static GameObject[] Deer => GameObject.FindGameObjectsWithTag("stag");
	static Transform Player => GameObject.Find("Player").transform;

	// Play, the level, and the hunt's first frame: the first deer spawns.
	static void Hunt(int level = 1)
	{
		PlayerPrefs.SetInt("unlockLevel", level);
		// The click follows SecondSceneScript's grid of 96 by 96 buttons at x 80 + 128 * column
		// and y 144 + 144 * row, 10 pixels in: level 7 is column 1, row 1, clicked at (218, 298).
		// The pref must be set before the select scene's Start reads it; the empty line runs the
		// hunt's first frame.
		Play("click 330 150", $"click {90 + 128 * ((level - 1) % 5)} {154 + 144 * ((level - 1) / 5)}", "");
	}

	static void Place(GameObject deer, float z)
	{
		// The player starts at the origin facing +z, so this puts the deer on its line of fire;
		// speed 0 keeps it there.
		deer.transform.position = new Vector3(0, 0, z);
		deer.GetComponent<PatrolBehavior>().patrolWalkSpeed = 0;
	}

	static void Shoot(GameObject deer)
	{
		Place(deer, 10);
		// GUI y 480 - 400 = 80 puts the touch inside the shoot area.
		Play("touch 700 400", "lift");
	}

	[Fact]
	public void launch_loads_an_ad_shows_it_and_loads_the_next()
	{
		Play("");
		Assert.Matches("loadAd.*\n.*showAd.*\n.*loadAd", output.ToString());
	}

	[Fact]
	public void play_opens_the_level_select()
	{
		Play("click 330 150");
		Assert.Equal(1, Engine.scene);
	}

	[Fact]
	public void more_games_opens_its_url()
	{
		Play("click 330 300");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.moregames", output.ToString());
	}

	[Fact]
	public void escape_opens_the_quit_box_whose_buttons_close_it_or_quit()
	{
		Play("key Escape");
		Assert.True(Drawn("texture quit box"));
		Play("click 500 200", "");
		Assert.False(Drawn("texture quit box") || Application.quit);
		Play("key Escape", "click 200 200");
		Assert.True(Application.quit);
	}

	[Theory, InlineData(0, 1), InlineData(12, 10)]
	public void levels_up_to_the_unlocked_one_at_most_ten_and_the_pressed_one_starts(int unlocked, int offered)
	{
		// Unlocked 0 leaves the key unset, so the default of 1 applies.
		if (unlocked > 0) PlayerPrefs.SetInt("unlockLevel", unlocked);
		Play("click 330 150", "");
		Assert.Equal(offered, GUI.drawn.Count(d => d.StartsWith("button level")));
		// Level 1's button spans (80, 144) to (176, 240).
		Play("click 90 154");
		Assert.Equal(1, PlayerPrefs.GetInt("selectedLevel", 0));
		Assert.Equal(2, Engine.scene);
	}

	[Fact]
	public void a_drag_on_the_aim_area_turns_the_camera()
	{
		Hunt();
		Play("touch 400 200", "touch 500 240");
		// A drag of 100 pixels right and 40 up gives yaw 5 and pitch -2.
		Assert.Equal(new Vector3(-2, 5, 0), Player.eulerAngles);
	}

	[Fact]
	public void a_touch_on_the_move_area_walks_the_player_turned_by_its_yaw()
	{
		Hunt();
		// At that rate the 1800-pixel drag turns yaw to 90, so moving forward for one second at
		// speed 5 should end near x 5.
		Play("touch 400 200", "touch 2200 200", "lift", "touch 100 100", "touch 100 220", "wait 1", "lift", "wait 1");
		Assert.InRange(Player.position.x, 5, 5.2f);
		Assert.InRange(Player.position.z, -0.01f, 0.01f);
	}

	[Fact]
	public void jump_lifts_the_player_and_it_lands_where_it_stood()
	{
		Hunt();
		Play("hold Jump", "wait 0.1");
		Assert.True(Player.position.y > 0.3f);
		Play("wait 1");
		// Landing clamps y to the ground height taken at Start, so it is exactly 0.
		Assert.Equal(0, Player.position.y);
	}

	[Fact]
	public void a_shot_kills_the_deer_in_the_line_of_fire_and_counts_it()
	{
		Hunt();
		Play("click 650 300");
		Assert.Single(Deer);
		Shoot(Deer[0]);
		Assert.Empty(Deer);
		Assert.Equal(1, Global.deadCount);
	}

	[Fact]
	public void zoom_narrows_the_field_of_view_and_widens_it_back()
	{
		Hunt();
		Play("touch 100 400", "lift");
		Assert.Equal(20, Player.GetComponent<Camera>().fieldOfView);
		Play("click 750 220");
		Assert.Equal(60, Player.GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void deer_spawn_every_four_seconds_and_walk_but_not_while_paused()
	{
		Hunt();
		Assert.Equal(25, Deer.Single().transform.position.z);
		Play("wait 4");
		Assert.NotEqual(25, Deer[0].transform.position.z);
		Assert.Equal("walk", Deer[0].GetComponent<Animation>().clip.name);
		Assert.Equal(2, Deer.Length);
		Play("key Escape");
		Vector3[] before = Deer.Select(d => d.transform.position).ToArray();
		Play("wait 4");
		Assert.Equal(before, Deer.Select(d => d.transform.position));
	}

	[Theory, InlineData(1, 3), InlineData(2, 2), InlineData(8, 3), InlineData(9, 2), InlineData(10, 3)]
	public void the_kill_quota_of_each_level_stops_spawning_and_no_deer_left_clears_it(int level, int spawned)
	{
		Hunt(level);
		Global.deadCount = 1;
		Play("wait 8");
		Assert.Equal(spawned, Deer.Length);
		Array.ForEach(Deer, Shoot);
		Assert.True(Global.isSucess);
		Assert.Contains("won", output.ToString());
	}

	[Fact]
	public void a_deer_that_the_player_reaches_attacks_and_its_screen_restarts_or_goes_to_the_menu()
	{
		Hunt();
		Place(Deer[0], 8);
		// Walking forward brings the player within the attack distance of 3 of the deer at z 8.
		Play("touch 100 100", "touch 100 220", "wait 2");
		Assert.True(AttackOnPlayer.attack && Drawn("button restart"));
		Play("wait 4");
		Assert.Single(Deer);
		Play("click 340 260", "");
		Assert.False(AttackOnPlayer.attack);
		Place(Deer[0], 2);
		Play("", "click 580 260");
		Assert.False(AttackOnPlayer.attack);
		Assert.Equal(0, Engine.scene);
	}

	[Fact]
	public void escape_pauses_and_resume_or_escape_brings_play_back()
	{
		Hunt();
		Play("key Escape");
		Assert.True(Drawn("texture paused"));
		Assert.False(Drawn("texture radar") || Drawn("texture aim") || GameObject.Find("rifle") != null);
		Play("click 100 260", "key Escape", "key Escape", "touch 400 200", "touch 500 200");
		Assert.True(Drawn("texture radar") && Drawn("texture aim") && GameObject.Find("rifle") != null);
		Assert.Equal(5, Player.eulerAngles.y);
		Play("key Escape", "click 340 260", "key Escape", "click 580 260");
		Assert.Contains("Restart...", output.ToString());
		Assert.Equal(0, Engine.scene);
	}

	[Theory, InlineData(1, 2), InlineData(3, 3)]
	public void the_cleared_screen_restarts_goes_to_the_menu_or_opens_the_next_level(int unlocked, int offered)
	{
		Hunt();
		Shoot(Deer[0]);
		Play("click 340 260", "");
		Assert.False(Global.isSucess);
		Shoot(Deer[0]);
		Play("click 580 260");
		Assert.False(Global.isSucess);
		Assert.Equal(0, Engine.scene);
		Hunt();
		PlayerPrefs.SetInt("unlockLevel", unlocked);
		Shoot(Deer[0]);
		Play("click 100 260", "");
		Assert.Contains("StartActivityIndicator", output.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("selectedLevel", 0));
		Assert.Equal(offered, GUI.drawn.Count(d => d.StartsWith("button level")));
	}

	[Fact]
	public void the_radar_places_each_deer_in_range_by_its_offset_turned_with_the_player()
	{
		Hunt();
		Place(Deer[0], 30);
		Play("touch 400 200");
		// Deer at (0, 0, 30), player unturned: x = 660 + 60 * (1 + 0) = 720 and y = 20 + 60 * (1 -
		// 30 / 60) = 50, less 2 for the blip's half size.
		Assert.Contains("texture blip (718, 48, 4, 4)", GUI.drawn);
		Play("touch 2200 200");
		// Turned by 90 degrees, the offset becomes (-30, 0, 0): x = 660 + 60 * 0.5 = 690 and y =
		// 20 + 60 = 80.
		Assert.Contains("texture blip (688, 78, 4, 4)", GUI.drawn);
		Place(Deer[0], 70);
		// At z 70 the deer lies beyond the range of 60, so no blip is drawn.
		Play("");
		Assert.True(Drawn("texture radar") && !Drawn("texture blip"));
	}
}
