// A stand-in for the Unity engine, not Unity: cameras, sound, animation, the nav agent and particles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public static Camera mainCamera => main;

		/// <summary>A ray through a screen point (pixels, origin bottom left), with a 60 degree field of view.</summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			float half = Screen.height / 2f, tan = (float)Math.Tan(Math.PI / 6);
			var local = new Vector3((point.x - Screen.width / 2f) / half * tan, (point.y - half) / half * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		double started;

		public void Play()
		{
			// A disabled source stays silent here without a word, where Unity also logs a warning
			// that a disabled source cannot play.
			if (!enabled) return;
			playing = true;
			started = Engine.now;
		}
		public void Stop() => playing = false;
		public bool isPlaying => enabled && playing && clip != null && (loop || Engine.now - started < clip.length);
		public float time
		{
			get => isPlaying ? (float)((Engine.now - started) % Math.Max(clip.length, 1e-3f)) : 0f;
			set => started = Engine.now - value;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>Clip lengths in seconds, given by the host; 0 or less loops.</summary>
		public Dictionary<string, float> clips = new Dictionary<string, float>();
		string current;
		double started;

		public void CrossFade(string name)
		{
			if (!clips.ContainsKey(name)) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return; }
			current = name;
			started = Engine.now;
		}
		public bool IsPlaying(string name) =>
			current == name && (clips[name] <= 0 || Engine.now - started < clips[name]);
		public void Stop(string name) { if (current == name) current = null; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed, stoppingDistance;
		Vector3 destination;
		bool hasDestination, stopped;

		/// <summary>
		/// Always true here, whatever the target, where Unity returns false when the destination
		/// cannot be requested.
		/// </summary>
		public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }
		public void Stop() => stopped = true;
		public void Resume() => stopped = false;

		// Walks straight to the destination: there is no navmesh here.
		internal void Step(float dt)
		{
			if (!enabled || !hasDestination || stopped) return;
			Vector3 to = destination - transform.position;
			float left = to.magnitude - stoppingDistance;
			if (left <= 0) return;
			transform.position += to.normalized * Math.Min(speed * dt, left);
			transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}
}
