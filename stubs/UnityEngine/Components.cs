// Stand-in for Unity's scene components that the scripts only configure: audio, lights, renderers, cameras,
// legacy particles and legacy animation. Nothing is played or drawn; their state is kept for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize = 1;
		public float maxSize = 1;
		public float minEnergy = 1;
		public float maxEnergy = 1;
		public float minEmission = 10;
		public float maxEmission = 10;
	}

	public class ParticleAnimator : Component
	{
		public bool doesAnimateColor;
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
	}

	public class AnimationClip : Object
	{
		public readonly List<KeyValuePair<string, AnimationCurve>> curves = new List<KeyValuePair<string, AnimationCurve>>();

		/// <summary>
		/// Records the curve under "path:Type.property".
		/// </summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.Add(new KeyValuePair<string, AnimationCurve>(relativePath + ":" + type.Name + "." + propertyName, curve));
		}
	}

	public enum WrapMode { Default = 0, Loop = 2 }

	public class Animation : Behaviour
	{
		public readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public WrapMode wrapMode;
		public string playing;

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float fieldOfView = 60;

		/// <summary>
		/// The ray from the camera through a screen point (origin bottom left), by the field of view and the screen's aspect.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tanHalf = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			float nx = (position.x / Screen.width) * 2 - 1;
			float ny = (position.y / Screen.height) * 2 - 1;
			Vector3 local = new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
