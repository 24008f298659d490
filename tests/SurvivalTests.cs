/*
 * Drives the Survival mission through the Mission and Play helpers, then checks what is drawn and
 * what the Survival, Player, Enemy and InventoryGUI components hold. Each Mission.Start boots the
 * scene with a new temporary prefs file and engine seed 1, so no saved state carries over, and one
 * test can restart to try several waves. Time moves only through Engine.Wait and Engine.Frame, so
 * the waits mark the mission's timeline. Load runs set PlayerPrefs in the setup callback before
 * the first frame, and Mission.Rewarded marks kill rewards as already claimed, so only the rewards
 * it names can still fire.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SurvivalTests
{
	[Fact]
	public void Mission_starts_with_sirens_the_HUD_after_12_5_s_hints_the_typed_line_and_the_helicopter()
	{
		Mission.Start();
		// Sirens are checked at 3.1 s. The second wait brings the clock to 12.3 s, where the typed
		// line shows but the Player and HUD do not yet exist; 0.3 s later, at 12.6 s, both must be
		// there.
		Engine.Wait(3.1f);
		Assert.True(GameObject.Find("startSeirina").audio.isPlaying);
		Engine.Wait(9.2f);
		Assert.True(Play.Shows("Salinas Grandes,Argentina. August 23,2075."));
		Assert.Null(GameObject.Find("Player"));
		Assert.False(Play.Shows("skull"));
		Engine.Wait(0.3f);
		Assert.NotNull(GameObject.Find("Player"));
		Assert.True(Play.Shows("skull") && Play.Shows("radarOk") && Play.Shows("gunsMainButton"));
		Assert.True(Play.Shows("<<Tap to select weapon]") && Play.Shows("[Tap to fire>>"));
		var helicopter = GameObject.Find("helicopter").transform;
		// The helicopter's z is stored so that three seconds later it must have moved forward
		// along z.
		float z = helicopter.position.z;
		Engine.Wait(3f);
		Assert.True(helicopter.position.z > z);
		Assert.False(Play.Shows("Salinas Grandes,Argentina. August 23,2075."));
		// Moving the helicopter far along z lets the test check that it is removed once it flies
		// out, without waiting for the whole flight.
		helicopter.position = new Vector3(0, 120, 4999);
		Engine.Wait(0.1f);
		Assert.Null(GameObject.Find("helicopter"));
	}

	[Fact]
	public void A_resumed_run_starts_after_4_5_s_without_helicopter_or_first_run_hints()
	{
		// A Load run at wave 2 with actionTimesLoaded already set. The HUD must be absent at 4.3 s
		// and present at 4.6 s, and the first-run fire hint must not show.
		Mission.Start(true, 2, () => PlayerPrefs.SetInt("actionTimesLoaded", 1));
		Assert.Null(GameObject.Find("helicopter"));
		Engine.Wait(4.3f);
		Assert.False(Play.Shows("skull"));
		Engine.Wait(0.3f);
		Assert.True(Play.Shows("skull"));
		Assert.False(Play.Shows("[Tap to fire>>"));
		Assert.True(Play.Shows("Clear the Area.."));
	}

	[Fact]
	public void The_camera_follows_the_gyro_and_the_crosshair_reddens_on_a_target_for_firearms_only()
	{
		Mission.Start();
		Engine.Wait(12.6f);
		// The tilt value and the following flag are drawn as debug text; the test looks for "0.25"
		// and "True".
		Input.acceleration = new Vector3(0.25f, 0, 0);
		Engine.Look(30, -20);
		Engine.Frame();
		Vector3 e = Camera.main.transform.eulerAngles;
		Assert.Equal(30, e.y, 1);
		// A pitch of -20 comes back from eulerAngles as 340, because Unity reports angles in the
		// range 0 to 360.
		Assert.Equal(340, e.x, 1);
		Assert.True(Play.Shows("0.25") && Play.Shows("True"));
		Assert.False(Play.Shows("crossRed"));
		// Aim negates the vertical angle, so a positive pitch of 80 tilts the view steeply down;
		// the red crosshair is expected there with a firearm, and not once the knife is chosen.
		Engine.Look(0, 80);
		Engine.Frame();
		Assert.True(Play.Shows("crossGun") && Play.Shows("crossRed"));
		Mission.Choose("knife");
		Engine.Wait(0.4f);
		Assert.True(Play.Shows("crossKnife"));
		Assert.False(Play.Shows("crossRed"));
	}

	[Fact]
	public void Waves_come_after_18_s_and_advance_once_the_field_is_clear_with_an_autosave()
	{
		var s = Mission.Start();
		// The first enemy must be absent at 17.8 s and present at 18.2 s, which puts the first
		// spawn between those times.
		Engine.Wait(17.8f);
		Assert.Empty(Mission.Enemies);
		Engine.Wait(0.4f);
		// Assert.Single both checks that exactly one enemy exists and returns it.
		var zombie = Assert.Single(Mission.Enemies);
		Assert.Equal("Zombie_z1(Clone)", zombie.name);
		Assert.True(Play.Shows("LOOK AROUND YOU!"));
		Engine.Wait(3f);
		// Aiming from Mission.Eye at a point 5 above the zombie's base gives a level shot, since
		// Eye is also 5 high.
		Mission.Aim(zombie.transform.position + new Vector3(0, 5, 0));
		Mission.Fire();
		Engine.Wait(2f);
		Assert.Equal(1, s.kills);
		Assert.Equal(1, s.waveSpawn);
		bool saved = false;
		// The autosave text is polled for up to 150 frames instead of being given a fixed wait. It
		// must appear after the kill, and by then waveSpawn must have moved from 1 to 2.
		for (int i = 0; i < 150 && !saved; i++) { Engine.Frame(); saved = Play.Shows("Auto Saved..!"); }
		Assert.True(saved);
		Assert.Equal(2, s.waveSpawn);
		Assert.Equal(2, PlayerPrefs.GetInt("waveSpawn"));
		Assert.Equal(1, PlayerPrefs.GetInt("LOADBUTTON"));
		// About five seconds after the save the "Wave : 2" banner shows, and 1.5 s later all three
		// zombies of wave 2 are out.
		Engine.Wait(5.1f);
		Assert.True(Play.Shows("Wave : 2"));
		Engine.Wait(1.5f);
		Assert.Equal(3, Mission.Enemies.Length);
	}

	[Fact]
	public void A_wave_waits_for_the_last_zombie_and_the_wave_sizes_follow_the_wave_number()
	{
		// Rewarded() with no names marks every reward as claimed, so no bonus interrupts the wave
		// count.
		var s = Mission.Start(true, 2, () => Mission.Rewarded());
		Engine.Wait(6.6f);
		var zombies = Mission.Enemies;
		Assert.Equal(3, zombies.Length);
		// Two of the three zombies are killed by head hits sent straight to them. The wave must
		// stay at 2 until the third one dies.
		zombies[0].SendMessage("Hit", "head");
		zombies[1].SendMessage("Hit", "head");
		Engine.Wait(6f);
		Assert.Equal(2, s.waveSpawn);
		zombies[2].SendMessage("Hit", "head");
		Engine.Wait(6f);
		Assert.Equal(3, s.waveSpawn);

		// Each new Mission.Start replaces the run. The expected sizes are 6 zombies, one of them
		// m1, at wave 6 and 7 zombies at wave 11; wave 20 shows a warning text instead.
		Mission.Start(true, 6, () => Mission.Rewarded());
		Engine.Wait(11f);
		Assert.Equal(6, Mission.Enemies.Length);
		Assert.Single(Mission.Enemies, z => z.name == "Zombie_m1(Clone)");
		Mission.Start(true, 11, () => Mission.Rewarded());
		Engine.Wait(12f);
		Assert.Equal(7, Mission.Enemies.Length);
		Mission.Start(true, 20, () => Mission.Rewarded());
		Engine.Wait(5.1f);
		Assert.True(Play.Shows("Beware something huge is coming!!!"));
	}

	[Fact]
	public void The_final_wave_follows_99_kills()
	{
		// The run starts from 98 saved kills with only bonus100 left unclaimed, so the three
		// wave-3 kills cross 99. That gives 98 + 3 = 101.
		var s = Mission.Start(true, 3, () => { PlayerPrefs.SetInt("kills", 98); Mission.Rewarded("bonus100"); });
		Engine.Wait(6.6f);
		var zombies = Mission.Enemies;
		foreach (var z in zombies) z.SendMessage("Hit", "head");
		Engine.Frame();
		Assert.Equal(101, s.kills);
		bool finalWave = false;
		// The Final Wave banner is polled for up to 400 frames, and more than three enemies must
		// follow it.
		for (int i = 0; i < 400 && !finalWave; i++) { Engine.Frame(); finalWave = Play.Shows("Final Wave!"); }
		Assert.True(finalWave);
		Engine.Wait(5f);
		Assert.True(Mission.Enemies.Length > 3);
	}

	[Fact]
	public void The_weapon_bar_sets_the_weapon_and_an_empty_weapon_falls_back_to_the_hand()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		// A new run starts with the handgun, its crosshair and 128 rounds shown. The grenade icon
		// stays hidden until it is unlocked.
		Assert.True(Play.Shows("handgunTex") && Play.Shows("crossGun") && Play.Shows("128"));
		Play.Tap("gunsMainButton");
		Assert.True(Play.Shows("gun") && Play.Shows("knife") && Play.Shows("back"));
		Assert.False(Play.Shows("grenade"));
		Play.Tap("knife");
		Engine.Frame();
		Assert.Equal(Survival.GunType.knife, s.gunType);
		Assert.True(Play.Shows("knifeTex") && Play.Shows("crossKnife"));

		// Setting kills to 5 reaches the first reward count, which makes a bonus LED show.
		// Choosing a weapon afterwards must clear the inventory's bonus flag.
		s.kills = 5;
		Engine.Wait(0.5f);
		Assert.True(Play.Shows("bonusLed") || Play.Shows("bonusLed2"));
		Mission.Choose("gun");
		Assert.False(Mission.Inventory.bonus);
		// With the handgun empty, the weapon must drop back to the hand within 0.2 s and the gun
		// icon must be hidden.
		s.bulletsHandGun = 0;
		Engine.Wait(0.2f);
		Assert.Equal(Survival.GunType.hand, s.gunType);
		Assert.False(Mission.Inventory.displayGun);
		Assert.True(Play.Shows("handTex"));
	}

	[Fact]
	public void The_fire_button_locks_for_0_8_s_and_automatic_weapons_fire_while_held()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		Mission.Fire();
		// One tap spends one round, 128 to 127. A second tap during the cooling phase spends
		// nothing until 0.8 s have passed.
		Assert.Equal(127, s.bulletsHandGun);
		Assert.True(Play.Shows("fireButtonCooling") && Play.Shows("127"));
		Mission.Fire();
		Assert.Equal(127, s.bulletsHandGun);
		Engine.Wait(0.8f);
		Mission.Fire();
		Assert.Equal(126, s.bulletsHandGun);

		// The display flags are set directly so these weapons can be chosen without earning them
		// first.
		Mission.Inventory.displayAssaultRifle = true;
		Mission.Choose("assaultRifle");
		Engine.Wait(0.8f);
		Engine.Hold(1190, 630, 1);
		// Holding fire for one second on the assault rifle must spend 9 to 12 of its 120 rounds.
		Assert.InRange(s.bulletsAssaultRifle, 120 - 12, 120 - 9);
		Mission.Inventory.displayAutoGun = true;
		Mission.Choose("autoGun");
		Engine.Hold(1190, 630, 1);
		// A held second on the autoGun must leave 45 or 46 rounds on display.
		Assert.True(Play.Shows("46") || Play.Shows("45"));
	}

	[Fact]
	public void Shots_fly_count_for_accuracy_and_a_head_hit_kills_with_an_impact()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		// The zombie is placed 60 ahead of the eye. The 3.1 s wait comes before the shot, and from
		// Eye (0, 5, 0) the aim point (0, 5, 60) gives yaw 0 and pitch 0.
		var zombie = Mission.Zombie(s.monsterPref1, new Vector3(0, 0, 60));
		Engine.Wait(3.1f);
		Mission.Aim(new Vector3(0, 5, 60));
		Mission.Fire();
		Engine.Wait(0.3f);
		// A single shot must raise both sfairesRixtikan and eustoxia to 1 and count one kill and
		// one headshot.
		Assert.Equal(1, s.sfairesRixtikan);
		Assert.Equal(1, s.eustoxia);
		Assert.Equal(1, s.kills);
		Assert.Equal(1, Mission.Player.headShots);
		Assert.True(Play.Shows("Headshot..!"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));

		// Aiming at empty space sends the next shot, a sfaira, past z 80 within 0.5 s, and it must
		// be gone 1.5 s later. sfairesRixtikan still counts it, giving 2.
		Mission.Aim(new Vector3(0, 5, 300));
		Engine.Wait(0.8f);
		Mission.Fire();
		Engine.Wait(0.5f);
		Assert.True(GameObject.Find("sfaira(Clone)").transform.position.z > 80);
		Engine.Wait(1.5f);
		Assert.Null(GameObject.Find("sfaira(Clone)"));
		Assert.Equal(2, s.sfairesRixtikan);
	}

	[Fact]
	public void Melee_hits_send_their_kind()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		// monsterPref2 is placed 12 ahead. The aim point 4 high is below the eye, so the knife
		// strikes slightly downward.
		var zombie = Mission.Zombie(s.monsterPref2, new Vector3(0, 0, 12));
		var enemy = zombie.GetComponent<Enemy>();
		Engine.Wait(3.1f);
		Mission.Choose("knife");
		Mission.Aim(new Vector3(0, 4, 12));
		Mission.Fire();
		Engine.Wait(0.5f);
		// knifeHits and epese on the Enemy record the melee hit.
		Assert.Equal(1, enemy.knifeHits);
		Assert.True(enemy.epese);
	}

	[Fact]
	public void A_zombie_rises_from_smoke_walks_in_drains_the_player_and_dies_with_a_roar()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		var zombie = Mission.Zombie(s.monsterPref1, new Vector3(0, 0, 30));
		var enemy = zombie.GetComponent<Enemy>();
		Engine.Frame();
		Assert.NotNull(GameObject.Find("firstSmoke(Clone)"));
		Assert.Null(GameObject.Find("Spine"));
		Engine.Wait(3.05f);
		Assert.NotNull(GameObject.Find("Spine"));
		Engine.Wait(2.5f);
		Assert.True(enemy.acMoan.audio.isPlaying);
		Engine.Wait(0.5f);
		Assert.True(zombie.animation.IsPlaying("z1standUp"));
		Assert.Equal(30, zombie.transform.position.z, 1);
		Engine.Wait(2.7f);
		Assert.True(zombie.animation.IsPlaying("zombie_walk_only"));
		Assert.True(Play.Shows("radarBlip"));
		Engine.Wait(2f);
		Assert.InRange(zombie.transform.position.z, 25f, 28f);
		Engine.Wait(5f);
		Assert.Equal(0, enemy.walkSpeed);
		Assert.InRange(zombie.transform.position.z, 14f, 14.3f);
		Assert.True(Mission.Player.curHealth < 100);
		Assert.True(Mission.Player.hurting);

		Mission.Aim(zombie.transform.position + new Vector3(0, 5, 0));
		Mission.Fire();
		Engine.Wait(0.2f);
		Assert.Equal(1, s.kills);
		Assert.True(enemy.acRoar.audio.isPlaying);
		Engine.Wait(2.7f);
		Assert.NotNull(GameObject.Find("smoke(Clone)"));
		Engine.Wait(2f);
		Assert.True(zombie == null);
	}

	[Fact]
	public void Zombie_points_by_kind_and_name()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		// Three zombies are placed 100 away in different directions, so they are spread apart and
		// out of reach.
		var z1 = Mission.Zombie(s.monsterPref1, new Vector3(0, 0, 100)).GetComponent<Enemy>();
		var m1 = Mission.Zombie(s.monsterPref2, new Vector3(0, 0, -100)).GetComponent<Enemy>();
		var m2 = Mission.Zombie(s.monsterPref2, new Vector3(100, 0, 0)).GetComponent<Enemy>();
		Engine.Frame();
		z1.SendMessage("Hit", "body");
		z1.SendMessage("Hit", "body");
		m1.SendMessage("Hit", "head");
		m2.SendMessage("Hit", "hands");
		Engine.Wait(5f);
		// By these expectations, two body hits leave z1 with bullets at 1 and alive, and a head
		// hit gives m1 bullets 7 without killing it.
		Assert.Equal(1, z1.bullets);
		Assert.False(z1.dead || m1.dead);
		Assert.Equal(7, m1.bullets);
		Assert.Equal(1, m2.handHits);
		m1.SendMessage("Hit", "body");
		m2.SendMessage("Hit", "hands");
		Engine.Wait(5f);
		Assert.True(m1.dead);
		m2.SendMessage("Hit", "hands");
		Engine.Frame();
		// The third hand hit on m2 resets handHits to 0 and sets bullets to 1.
		Assert.Equal(1, m2.bullets);
		Assert.Equal(0, m2.handHits);
		z1.SendMessage("Hit", "head");
		// The head hit kills z1 at once within the same call, with no frame in between. The kill
		// count of 2 covers m1 and z1.
		Assert.True(z1.dead);
		Assert.Equal(2, s.kills);

		// The same prefab renamed to "Zombie" does not die from a head hit, which shows that the
		// damage depends on the object's name.
		var renamed = Mission.Zombie(s.monsterPref1, new Vector3(0, 0, 100));
		renamed.name = "Zombie";
		renamed.SendMessage("Hit", "head");
		Assert.False(renamed.GetComponent<Enemy>().dead);
	}

	[Fact]
	public void A_grenade_bursts_on_the_ground_and_hits_every_enemy_within_50()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		Mission.Inventory.displayGrenade = true;
		Mission.Choose("grenade");
		Assert.True(Play.Shows("crossGrenade"));
		Mission.Aim(new Vector3(0, 5, 100));
		Mission.Fire();
		GameObject boom = null;
		// The burst is polled for up to 200 frames after the throw. Its y between -1 and 0.1 shows
		// that it went off at ground level.
		for (int i = 0; i < 200 && boom == null; i++) { Engine.Frame(); boom = GameObject.Find("bigBoom(Clone)"); }
		Assert.NotNull(boom);
		Assert.InRange(boom.transform.position.y, -1f, 0.1f);

		Vector3 at = boom.transform.position;
		// Zombies at 40 and 60 from the first burst sit on either side of the 50 radius named in
		// the test. The 0.8 s wait lets the fire lock expire before the second throw.
		var near = Mission.Zombie(s.monsterPref1, at + new Vector3(40, 0, 0)).GetComponent<Enemy>();
		var far = Mission.Zombie(s.monsterPref1, at + new Vector3(0, 0, 60)).GetComponent<Enemy>();
		Engine.Wait(0.8f);
		Mission.Fire();
		Engine.Wait(4f);
		Assert.True(near.dead);
		Assert.False(far.dead || far.epese);
	}

	[Fact]
	public void Kill_rewards_come_at_their_counts_and_118_ends_the_mission()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		// Each reward is paired with its kill count. Every step sets the count one below, checks
		// that the reward has not fired, and then sets the exact count.
		var rewards = new (int kills, string text)[] { (5, "HandGun Ammo +48"), (10, "Daggers & Ammo"), (15, "Daggers ++"), (20, "Health ++"),
			(25, "semiAuto"), (30, "Grenade"), (35, "Health ++"), (40, "Grenades ++"), (45, "Shotgun"), (50, "Health ++"), (60, "Revolver"),
			(70, "HandGun Ammo +24"), (80, "Shotgun Ammo +12"), (90, "Health ++"), (99, "Assault rifle"), (105, "Health ++"), (117, "Ammo ++") };
		// Health starts at 30 so that the health rewards must bring it back to exactly 100.
		Mission.Player.curHealth = 30;
		foreach (var (kills, text) in rewards)
		{
			s.kills = kills - 1;
			Engine.Frame();
			Assert.NotEqual(text, s.whatBonus);
			s.kills = kills;
			Engine.Frame();
			Assert.Equal(text, s.whatBonus);
			Assert.True(Play.Shows(text));
		}
		var inventory = Mission.Inventory;
		Assert.True(inventory.displayDaggers && inventory.displayAutoGun && inventory.displayGrenade && inventory.displayShotgun && inventory.displayRevolver && inventory.displayAssaultRifle);
		Assert.Equal(100, Mission.Player.curHealth);
		// The expected handgun total adds up to 600 rounds, and the assault rifle total to 270.
		Assert.Equal(128 + 48 + 128 + 128 + 24 + 24 + 24 + 48 + 48, s.bulletsHandGun);
		Assert.Equal(120 + 150, s.bulletsAssaultRifle);
		s.kills = 118;
		Engine.Frame();
		Assert.True(Play.Shows("Congratulations!"));
	}

	[Fact]
	public void A_kill_count_that_steps_past_25_or_40_still_earns_the_reward()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		s.kills = 24;
		Engine.Frame();
		s.kills = 26;
		Engine.Frame();
		Assert.True(Mission.Inventory.displayAutoGun);
		s.kills = 39;
		Engine.Frame();
		s.kills = 41;
		Engine.Frame();
		Assert.Equal("Grenades ++", s.whatBonus);
	}

	[Fact]
	public void The_boss_comes_at_117_kills_homes_on_Player2_drains_the_player_and_its_death_ends_the_mission()
	{
		// A Load run at wave 19 with 117 kills and full health. Only the last two rewards stay
		// unclaimed, so the boss is the only enemy when the wave starts.
		var s = Mission.Start(true, 19, () => { PlayerPrefs.SetInt("kills", 117); PlayerPrefs.SetFloat("curHealth", 100); Mission.Rewarded("bonus117", "bonus118"); });
		Engine.Wait(5.1f);
		var boss = Assert.Single(Mission.Enemies);
		var eb = boss.GetComponent<EnemyBoss>();
		Assert.Equal(25, boss.transform.position.y, 1);
		Assert.True(Play.Shows("BOSS HEALTH"));
		var player2 = GameObject.Find("Player2").transform;
		float distance = Vector3.Distance(boss.transform.position, player2.position);
		Engine.Wait(1f);
		// Within one second the boss must close at least 30 of its distance to Player2.
		Assert.True(Vector3.Distance(boss.transform.position, player2.position) < distance - 30);

		// The boss is moved next to the player so that its drain lowers health in the next frame.
		boss.transform.position = new Vector3(0, 25, 25);
		Engine.Frame();
		Assert.True(Mission.Player.curHealth < 100);
		boss.SendMessage("Hit", "revolver");
		boss.SendMessage("Hit", "head");
		// The boss health expected after one revolver hit and one head hit.
		Assert.Equal(238, eb.bossHealth);
		// After 23 more revolver hits, a grenade and one knife hit the boss is still alive; the
		// second knife hit kills it.
		for (int i = 0; i < 23; i++) boss.SendMessage("Hit", "revolver");
		boss.SendMessage("Hit", "grenade");
		boss.SendMessage("Hit", "knife");
		Assert.False(eb.dead);
		boss.SendMessage("Hit", "knife");
		Assert.True(eb.dead);
		// Hits sent after death must not add kills, because the count ends at exactly 117 + 1 =
		// 118 once the boss has sunk.
		for (int i = 0; i < 5; i++) boss.SendMessage("Hit", "revolver");
		Engine.Wait(1f);
		Assert.True(boss.transform.position.y < 25);
		Engine.Wait(1.4f);
		Assert.Equal(118, s.kills);
		Engine.Frame();
		Assert.True(Play.Shows("Congratulations!"));
	}

	[Fact]
	public void Pause_in_the_boss_fight_stops_the_boss_and_its_drain_until_Continue()
	{
		var s = Mission.Start(true, 18, () => { PlayerPrefs.SetInt("kills", 117); PlayerPrefs.SetFloat("curHealth", 100); Mission.Rewarded("bonus117", "bonus118"); });
		Engine.Wait(12f);
		var boss = GameObject.Find("Boss(Clone)");
		Play.Tap("texturePause");
		Assert.True(s.pause && Play.Shows("Pause"));
		Vector3 at = boss.transform.position;
		// While paused, the boss must hold its place for a full second, and even when moved next
		// to the player it must not drain health.
		Engine.Wait(1);
		Assert.Equal(at, boss.transform.position);
		boss.transform.position = new Vector3(0, 25, 25);
		Engine.Wait(0.5f);
		Assert.Equal(100, Mission.Player.curHealth);
		Play.Tap("Continue");
		// The drain resumes as soon as Continue is tapped.
		Assert.True(Mission.Player.curHealth < 100);
	}

	[Fact]
	public void Continue_after_the_mission_stores_the_result_and_unlocks_Time_Mode()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		Mission.Player.headShots = 7;
		(s.eustoxia, s.sfairesRixtikan) = (3, 4);
		s.kills = 118;
		Engine.Wait(0.3f);
		Assert.True(Play.Shows("Congratulations!") && Play.Shows("Mission Complete.") && Play.Shows("Next mission unlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("theEndTimes"));
		Play.Tap("Continue");
		// Continue loads level index 1 and stores the results under the theEnd keys only.
		// BESTKILLS stays 0.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(118, PlayerPrefs.GetInt("theEndBESTKILLS"));
		Assert.Equal(7, PlayerPrefs.GetInt("theEndBESTHEADSHOTS"));
		Assert.Equal(75, PlayerPrefs.GetFloat("theEndBESTEUSTOXIA"));
		Assert.Equal(1, PlayerPrefs.GetInt("theEndTimes"));
		Assert.Equal(0, PlayerPrefs.GetInt("BESTKILLS"));
		Assert.Equal("OFF", PlayerPrefs.GetString("LOAD"));
		Assert.Equal("UNLOCKED", PlayerPrefs.GetString("TIMEMODE"));
	}

	[Fact]
	public void The_health_bar_the_heartbeat_and_death_with_its_stats_and_both_buttons()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		var player = Mission.Player;
		// Full health draws ten "blood" elements, 60 health draws three, and 40 health draws one
		// "blood3" and starts the heartbeat.
		Assert.Equal(10, Engine.Shown.Count(d => d.Text == "blood"));
		player.curHealth = 60;
		Engine.Frame();
		Assert.Equal(3, Engine.Shown.Count(d => d.Text == "blood"));
		player.curHealth = 40;
		Engine.Frame();
		Assert.True(player.heart.audio.isPlaying);
		Assert.Equal(1, Engine.Shown.Count(d => d.Text == "blood3"));

		// At 0.3 health, one hit from the zombie placed 10 away is enough. "hurt" may show for
		// only a few frames, so any of the 30 frames counts.
		player.curHealth = 0.3f;
		Mission.Zombie(s.monsterPref1, new Vector3(0, 0, 10));
		bool hurt = false;
		for (int i = 0; i < 30; i++) { Engine.Frame(); hurt |= Play.Shows("hurt"); }
		Assert.True(hurt);
		Assert.False(player.life);
		Assert.Empty(Mission.Enemies);
		Assert.True(Play.Shows("You are Undead") && Play.Shows("Dead Undeads :0") && Play.Shows("Accuracy :0%"));
		Assert.True(Play.ShowsStart("Time = 00min"));
		// Save & Reload loads level index 2 with LOAD set to ON, and stores the reached wave as
		// BESTWAVES.
		Play.Tap("Save & Reload");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("ON", PlayerPrefs.GetString("LOAD"));
		Assert.Equal(1, PlayerPrefs.GetInt("BESTWAVES"));

		Mission.Start();
		Engine.Wait(12.6f);
		// Negative health sent through AdjustcurHealth brings up the death screen without any
		// zombie.
		Mission.Player.curHealth = -1;
		Mission.Player.SendMessage("AdjustcurHealth");
		Engine.Frame();
		Play.Tap("Reset & Leave");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("OFF", PlayerPrefs.GetString("LOAD"));
		Assert.Equal(0, PlayerPrefs.GetInt("LOADBUTTON"));
	}

	[Fact]
	public void The_time_of_death_shows_whole_seconds_and_the_tenth_below()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		// Death is forced first. The clock is then set so that 125.37 s reads 02 min, 05 whole
		// seconds and the tenth digit 3 shown as "03".
		Mission.Player.curHealth = -1;
		Mission.Player.SendMessage("AdjustcurHealth");
		s.actionXronos = 125.37f;
		s.pause = true;
		Engine.Frame();
		Assert.True(Play.Shows("Time = 02min 05,03sec"));
	}

	[Fact]
	public void Pause_stops_enemies_and_sounds_and_offers_volume_continue_restart_and_save()
	{
		var s = Mission.Start();
		// At 18.5 s the first zombie is out. Pausing must disable its Enemy component and swap the
		// background music for the pause sound.
		Engine.Wait(18.5f);
		var zombie = Assert.Single(Mission.Enemies);
		Play.Tap("texturePause");
		Assert.True(s.pause && Play.Shows("Pause"));
		Assert.False(zombie.GetComponent<Enemy>().enabled);
		Assert.False(s.musicBackground.audio.isPlaying);
		Assert.True(s.pauseSound.audio.isPlaying);
		Assert.False(Play.Shows("Save & Leave"));
		Play.Tap("Off");
		Assert.Equal(0f, PlayerPrefs.GetFloat("VOLUME"));
		// After Off, the tick is expected on the right half of the screen, where x is above 640.
		Assert.Contains(Engine.Shown, d => d.Text == "okTick" && d.Rect.x > 640);
		Play.Tap("On");
		Assert.Equal(1f, PlayerPrefs.GetFloat("VOLUME"));
		Play.Tap("Continue");
		Assert.False(s.pause);
		Assert.True(zombie.GetComponent<Enemy>().enabled);
		Assert.True(s.musicBackground.audio.isPlaying);
		Play.Tap("texturePause");
		Play.Tap("Restart");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("OFF", PlayerPrefs.GetString("LOAD"));

		// Save & Leave from a wave-2 Load run stores wave 2 as BESTWAVES and keeps the Load
		// button.
		s = Mission.Start(true, 2, () => Mission.Rewarded());
		Engine.Wait(6.6f);
		Play.Tap("texturePause");
		Play.Tap("Save & Leave");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("BESTWAVES"));
		Assert.Equal(1, PlayerPrefs.GetInt("LOADBUTTON"));
	}

	[Fact]
	public void A_Load_run_restores_the_saved_run_with_its_weapon_unlocks()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		// The frame at 12 kills grants the 10-kill reward, which is why displayDaggers is expected
		// after loading.
		s.kills = 12;
		Engine.Frame();
		Mission.Inventory.displayAssaultRifle = true;
		s.bulletsAssaultRifle = 77;
		s.waveSpawn = 4;
		s.eustoxia = 3;
		s.sfairesRixtikan = 4;
		Mission.Player.curHealth = 55;
		Mission.Player.headShots = 3;
		float time = s.actionXronos;
		s.Save();
		// The handgun rounds are read after Save, so the comparison uses the value as it stands at
		// save time.
		int handGun = s.bulletsHandGun;

		PlayerPrefs.SetString("LOAD", "ON");
		Application.LoadLevel("Survival");
		Engine.Wait(4.6f);
		s = Mission.Survival;
		Assert.Equal(4, s.waveSpawn);
		Assert.Equal(12, s.kills);
		Assert.Equal(77, s.bulletsAssaultRifle);
		Assert.Equal(handGun, s.bulletsHandGun);
		Assert.True(Mission.Inventory.displayAssaultRifle);
		Assert.True(Mission.Inventory.displayDaggers);
		Assert.Equal(55, Mission.Player.curHealth);
		Assert.Equal(3, Mission.Player.headShots);
		Assert.Equal(3, s.eustoxia);
		Assert.Equal(4, s.sfairesRixtikan);
		// The mission time must not go backwards across the save and load. The 10-kill reward must
		// not fire again.
		Assert.True(s.actionXronos >= time);
		Assert.NotEqual("Daggers & Ammo", s.whatBonus);
	}

	[Fact]
	public void The_radar_shows_contact_within_300_and_blinks_danger_within_95()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		Assert.True(Play.Shows("radarOk"));
		// Before any zombie exists, no distance label, meaning digits ending in "m", may be drawn.
		Assert.DoesNotContain(Engine.Shown, d => d.Text.EndsWith("m") && d.Kind == "Label" && char.IsDigit(d.Text[0]));
		Mission.Zombie(s.monsterPref1, new Vector3(0, 0, 200));
		Engine.Wait(1.1f);
		// By these expectations the label reads a tenth of the world distance: 200 gives "20m" and
		// 50 gives "5m".
		Assert.True(Play.Shows("radarContact") && Play.Shows("20m"));
		Assert.False(s.radarAlert.audio.isPlaying);
		Mission.Zombie(s.monsterPref1, new Vector3(50, 0, 0));
		Engine.Wait(1.1f);
		Assert.True(s.radarDanger && s.radarAlert.audio.isPlaying && Play.Shows("5m"));
		bool on = false, off = false;
		// Over 70 frames the danger icon must be both seen and missed, which shows it blinks.
		for (int i = 0; i < 70; i++) { Engine.Frame(); on |= Play.Shows("radarDanger"); off |= !Play.Shows("radarDanger"); }
		Assert.True(on && off);
	}

	[Fact]
	public void A_dagger_on_the_hatch_slides_it_away_and_the_trapDoor_grants_the_rifle()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		Mission.Inventory.displayDaggers = true;
		Mission.Choose("daggers");
		var trapDoor = GameObject.Find("trapDoor").transform;
		// A pitch of 90 looks straight down, where the dagger is expected to hit the hatch.
		Engine.Look(0, 90);
		Engine.Frame();
		Mission.Fire();
		Engine.Wait(1.5f);
		Assert.True(Mission.Inventory.displayAssaultRifle);
		// The hatch grants 512 extra rifle rounds on top of 120, and 256 extra handgun rounds on
		// top of 128.
		Assert.Equal(120 + 512, s.bulletsAssaultRifle);
		Assert.Equal(128 + 256, s.bulletsHandGun);
		Assert.Equal("Assault Rifle + Bonus Ammo", s.whatBonus);
		Assert.False(trapDoor.gameObject.collider.enabled);
		Assert.Equal("Cylinder014", GameObject.Find("stiletoStuck(Clone)").transform.parent.name);
		Assert.True(trapDoor.position.x < -0.5f);

		// A dagger hit sent to Cylinder016 must move it into this region within a second.
		var part = GameObject.Find("Cylinder016").transform;
		part.SendMessage("Hit", "daggers");
		Engine.Wait(1f);
		Assert.True(part.position.z > 5.5f && part.position.z < 6.5f && part.position.x > -4.5f);
	}

	[Fact]
	public void A_muzzle_flash_lives_0_01_to_0_04_s()
	{
		Mission.Start();
		Engine.Wait(12.6f);
		Mission.Fire();
		var flash = GameObject.Find("gunFlash(Clone)");
		Assert.NotNull(flash);
		// The flash exists right after the shot and must be gone 0.07 s later.
		Engine.Wait(0.07f);
		Assert.Null(GameObject.Find("gunFlash(Clone)"));
	}
}
