// Stand-in for Unity's built-in components (UnityEngine, Unity 4 API): legacy Animation, AudioSource,
// Rigidbody, Collider and GUIText. Clips and sounds are blank placeholders; nothing is drawn or
// heard, what was played is recorded.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;

		public WrapMode wrapMode
		{
			get { return clip.wrapMode; }
			set { clip.wrapMode = value; }
		}
	}

	/// <summary>
	/// Any clip name gives a blank clip of 1 s (the host may set its length). One clip plays at a
	/// time; it stops at its end unless it loops, and then a queued clip starts.
	/// </summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		string queued;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
				{
					states[name] = new AnimationState { name = name, clip = new AnimationClip { name = name } };
				}
				return states[name];
			}
		}

		public AnimationClip GetClip(string name)
		{
			return this[name].clip;
		}

		public void Play(string name)
		{
			playing = this[name];
			playing.time = 0;
			queued = null;
		}

		public void CrossFade(string name)
		{
			Play(name);
		}

		public void CrossFadeQueued(string name)
		{
			if (playing == null)
			{
				Play(name);
			}
			else
			{
				queued = name;
			}
		}

		public bool IsPlaying(string name)
		{
			return playing != null && playing.name == name;
		}

		internal void Advance(float deltaTime)
		{
			if (playing != null)
			{
				playing.time += deltaTime;
				if (playing.time >= playing.clip.length && playing.wrapMode != WrapMode.Loop)
				{
					playing = null;
					if (queued != null)
					{
						Play(queued);
					}
				}
			}
		}

		internal override void Cloned()
		{
			states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Key, clip = s.Value.clip });
			playing = null;
			queued = null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}

		internal override void Cloned()
		{
			played = new List<AudioClip>();
		}
	}

	/// <summary>
	/// Mass 1, no drag, no collisions: each frame the body falls (with useGravity) and moves by its
	/// velocity.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;

		// A force acts over one physics step of 0.02 s.
		public void AddRelativeForce(float x, float y, float z)
		{
			velocity += transform.rotation * new Vector3(x, y, z) * 0.02f;
		}

		internal void Move(float deltaTime)
		{
			if (useGravity)
			{
				velocity.y -= 9.81f * deltaTime;
			}
			transform.position += velocity * deltaTime;
		}
	}

	public class Collider : Component
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
