// Stand-ins for Unity's animation, sprite, text and sound components and their assets: they keep the
// state the game sets (clip, colour, text, sound); nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }
	public class AnimationClip : Object { }
	public class AudioClip : Object { }
	public class Font : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public void SetTrigger(string name) { }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		public bool Play() { return true; }
		public bool Play(string animation, PlayMode mode) { return true; }
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The last clip played, for anyone who wants to know what would be heard.</summary>
		public AudioClip LastPlayed { get; private set; }
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void PlayOneShot(AudioClip clip) { LastPlayed = clip; }
		public void Play() { isPlaying = true; LastPlayed = clip; }
		public void Stop() { isPlaying = false; }
	}
}
