// Stand-in for the Unity engine (UnityEngine): legacy Animation, AnimationState and AnimationClip (time bookkeeping only).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; } = 60;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
	}

	public class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float time { get; set; }
		public float speed { get; set; } = 1;
		public bool enabled { get; set; }
		public float weight { get; set; } = 1;
		public WrapMode wrapMode { get; set; }
		public int layer { get; set; }
		public float length => clip is null ? 0 : clip.length;
		public float normalizedTime { get => length > 0 ? time / length : 0; set => time = value * length; }
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }

		// The default clip; setting it also adds a state of the clip's name when missing.
		public AnimationClip clip
		{
			get => defaultClip ?? states.FirstOrDefault()?.clip;
			set { defaultClip = value; if (value is not null && this[value.name] == null) AddClip(value, value.name); }
		}

		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
		}
		public void RemoveClip(string clipName) => states.RemoveAll(s => s.name == clipName);
		public AnimationClip GetClip(string name) => this[name]?.clip;
		public int GetClipCount() => states.Count;

		public bool Play()
		{
			var c = clip;
			if (c is null) return false;
			var s = states.FirstOrDefault(x => ReferenceEquals(x.clip, c));
			return s != null && Play(s.name);
		}
		public bool Play(string animation)
		{
			var s = this[animation];
			if (s == null) return false;
			s.enabled = true;
			return true;
		}
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		public void Rewind() { foreach (var s in states) s.time = 0; }
		public void Rewind(string name) { var s = this[name]; if (s != null) s.time = 0; }
		public bool isPlaying => states.Any(s => s.enabled);
		public bool IsPlaying(string name) => this[name]?.enabled ?? false;

		internal override void EngineAwake()
		{
			if (playAutomatically && defaultClip is not null) Play();
		}

		// Called by Engine.Step: time moves by speed and stays within the clip.
		internal void Advance(float dt)
		{
			foreach (var s in states)
				if (s.enabled) s.time = Mathf.Clamp(s.time + s.speed * dt, 0, s.length);
		}

		internal override void OnCloned() => states = states.Select(s => s.Copy()).ToList();

		public IEnumerator GetEnumerator() => states.ToList().GetEnumerator();
	}
}
