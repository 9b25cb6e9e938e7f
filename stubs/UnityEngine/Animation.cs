// Stand-in for the Unity engine (UnityEngine): legacy Animation, AnimationState and AnimationClip (time bookkeeping only).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float time { get; set; }
		public float speed { get; set; } = 1;
		public bool enabled { get; set; }
		public float length => clip is null ? 0 : clip.length;
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip });
		}

		public bool Play(string animation)
		{
			var s = this[animation];
			if (s == null) return false;
			// Unlike Unity, whose Play stops the other animations of the same layer by default,
			// this stub only enables this one and leaves the others running.
			s.enabled = true;
			return true;
		}
		public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		public bool isPlaying => states.Any(s => s.enabled);

		// Called by Engine.Step: time moves by speed and stays within the clip.
		internal void Advance(float dt)
		{
			foreach (var s in states)
				if (s.enabled) s.time = Mathf.Clamp(s.time + s.speed * dt, 0, s.length);
		}

		internal override void OnCloned() => states = states.Select(s => s.Copy()).ToList();
	}
}
