/*
 * Plays Time Mode from an unlocked menu through to its best time, then checks the zombie,
 * destructor and raycast components in the Components scene. Each test boots a fresh scene through
 * Play.Start. Shoot leads each notebook along its forward direction and fires a torpedo.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TimeModeAndComponentsTests
{
	static GameObject[] Notebooks => GameObject.FindGameObjectsWithTag("notebook");

	/// <summary>Aims so that a torpedo, launched 5 below the camera, meets the notebook where it will be.</summary>
	static void Shoot(GameObject book)
	{
		Vector3 at = book.transform.position;
		// The lead grows with distance: a notebook 90 away is led 3 units along its forward
		// direction.
		at += book.transform.forward * 3 * (at.magnitude / 90);
		// The offset for the 5-below launch point depends on the camera rotation, which each aim
		// changes, so the aim is repeated three times to settle.
		for (int i = 0; i < 3; i++)
			Mission.Aim(Vector3.zero, at + Camera.main.transform.rotation * new Vector3(0, 5, 0));
		Engine.Tap(1172, 360);
	}

	[Fact]
	public void Time_Mode_unlocked_by_a_finished_mission_ten_notebooks_fall_to_torpedoes_and_the_best_time_stays()
	{
		var s = Mission.Start();
		Engine.Wait(12.6f);
		s.kills = 118;
		Engine.Wait(0.2f);
		PlayerPrefs.SetString("INTRO", "SEEN");
		Play.Tap("Continue");
		Engine.Frame();
		Play.Tap("Play");
		Play.Tap("Time Mode");
		Play.Tap("OK I AM READY");
		Assert.Equal(3, Application.loadedLevel);
		Engine.Frame();

		// Ten notebooks start the round. Within 0.6 s both the position and the wing flap of the
		// first one must change.
		Assert.Equal(10, Notebooks.Length);
		var wing = Notebooks[0].GetComponent<butFly>().f1;
		var book = Notebooks[0].transform;
		Vector3 place = book.position;
		Quaternion flap = wing.localRotation;
		Engine.Wait(0.6f);
		Assert.NotEqual(place, book.position);
		Assert.NotEqual(flap.x, wing.localRotation.x);
		Assert.True(Play.Shows("Flying Notebooks:10"));
		Shoot(Notebooks[0]);
		Assert.NotNull(GameObject.Find("torpilo(Clone)"));
		Assert.True(Camera.main.GetComponent<Torpilos>().zip.isPlaying);
		// Up to 60 shots are taken at whichever notebook remains, each followed by 1.6 s of
		// flight.
		for (int tries = 0; tries < 60 && Notebooks.Length > 0; tries++)
		{
			Shoot(Notebooks[0]);
			Engine.Wait(1.6f);
		}
		Assert.Empty(Notebooks);
		Engine.Wait(0.6f);
		Assert.True(Play.Shows("Flying Notebooks: 0"));
		float best = PlayerPrefs.GetFloat("best");
		Assert.InRange(best, 1f, 200f);
		// Once all notebooks are down, the time text must stay the same a second later, which
		// shows the clock has stopped.
		string time = Engine.Shown.First(d => d.Text.StartsWith(" Time: ")).Text;
		Engine.Wait(1f);
		Assert.True(Play.Shows(time));

		Application.LoadLevel("SurvivalRoom");
		Engine.Wait(0.6f);
		// SurvivalRoom shows the stored best time rounded to one decimal.
		Assert.True(Play.Shows(" Best : " + Mathf.Round(best * 10) / 10));
		Assert.True(Play.Shows("Flying Notebooks: 10"));
	}

	[Fact]
	public void The_zombie_chases_the_Player_stops_attacks_and_its_hand_deals_damage_while_attacking()
	{
		Play.Start("Components");
		Engine.Frame();
		var zombie = GameObject.Find("Zombie");
		var z = zombie.GetComponent<Zombie>();
		var hand = Play.Find<ZombieDamage>("Hand");
		var target = GameObject.FindWithTag("Player").transform;
		Assert.InRange(zombie.GetComponent<NavMeshAgent>().speed, 1, 2);
		Assert.True(zombie.animation.IsPlaying("walk"));
		float distance = Vector3.Distance(zombie.transform.position, target.position);
		Engine.Wait(1);
		Assert.True(Vector3.Distance(zombie.transform.position, target.position) < distance);
		// The attack is polled for up to 900 frames. It must then happen within 3 units of the
		// Player and log 10 damage within 0.8 s.
		for (int i = 0; i < 900 && !z.isAttacking; i++) Engine.Frame();
		Assert.True(z.isAttacking && hand.attacking);
		Assert.True(zombie.animation.IsPlaying("attack"));
		Assert.True(Vector3.Distance(zombie.transform.position, target.position) <= 3);
		Engine.Wait(0.8f);
		Assert.Contains("ApplyDamage -10", Engine.Log);
		Engine.Wait(1.5f);
		Assert.True(z.isAttacking && hand.attacking);
	}

	[Fact]
	public void A_hand_that_is_not_attacking_deals_no_damage()
	{
		Play.Start("Components");
		// With the Zombie script disabled, the hand never attacks, so no damage is logged even
		// with the Player moved to this spot.
		GameObject.Find("Zombie").GetComponent<Zombie>().enabled = false;
		GameObject.FindWithTag("Player").transform.position = new Vector3(18f, 0, 1.2f);
		Engine.Wait(2);
		Assert.DoesNotContain("ApplyDamage -10", Engine.Log);
	}

	[Fact]
	public void TimedObjectDestructor_removes_its_object_after_timeOut_and_keeps_a_detached_child()
	{
		Play.Start("Components");
		// The destructor must be present at 2.9 s and gone at 3.1 s. By default the child is
		// detached and survives.
		Engine.Wait(2.9f);
		Assert.NotNull(GameObject.Find("Destructor"));
		Engine.Wait(0.2f);
		Assert.Null(GameObject.Find("Destructor"));
		Assert.Null(GameObject.Find("Child").transform.parent);

		Play.Start("Components");
		Play.Find<TimedObjectDestructor>("Destructor").detachChildren = false;
		Engine.Wait(3.1f);
		Assert.Null(GameObject.Find("Child"));
	}

	[Fact]
	public void RaycastDemo_logs_which_target_the_centre_ray_hits()
	{
		Play.Start("Components");
		// Looking at yaw 0 hits target 1, at 180 hits target 2, and at 90 hits nothing.
		Engine.Look(0, 0);
		Engine.Frame();
		Assert.Equal("Hit target 1", Engine.Log.Last());
		Engine.Look(180, 0);
		Engine.Frame();
		Assert.Equal("Hit target 2", Engine.Log.Last());
		Engine.Look(90, 0);
		Engine.Frame();
		Assert.Equal("Hit nothing", Engine.Log.Last());
	}
}
