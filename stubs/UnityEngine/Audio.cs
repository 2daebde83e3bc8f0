// Stand-in for the Unity engine (headless, no drawing): AudioSource and AudioClip - nothing is heard, plays are recorded.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
		/// <summary>
		/// Unity's AudioClip has no public constructor; here the name and length are given
		/// directly.
		/// </summary>
		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	public class AudioSource : Behaviour {
		static readonly List<AudioSource> s_Playing = new List<AudioSource>();
		bool m_Playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float time { get; set; }
		public bool isPlaying { get { return m_Playing; } }

		public void Play() {
			if (Object.IsNull(clip)) return;
			time = 0f;
			if (!m_Playing) s_Playing.Add(this);
			m_Playing = true;
			Engine.SoundsPlayed.Add(clip.name);
		}

		public void Stop() {
			m_Playing = false;
			time = 0f;
		}

		/// <summary>
		/// Records only the clip name and ignores volumeScale, volume and mute, which scale or
		/// silence a one-shot in Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if (!Object.IsNull(clip)) Engine.SoundsPlayed.Add(clip.name);
		}

		internal override void CopyEngineState(Component source) {
			base.CopyEngineState(source);
			AudioSource a = (AudioSource)source;
			clip = a.clip;
			volume = a.volume;
			loop = a.loop;
			mute = a.mute;
		}

		// Real (unscaled) time runs the clips; a clip that is not looped stops at its end.
		internal static void Advance(float seconds) {
			for (int i = s_Playing.Count - 1; i >= 0; i--) {
				AudioSource a = s_Playing[i];
				if (!a.m_Playing || a.m_Destroyed || !a.enabled || Object.IsNull(a.clip)) {
					a.m_Playing = false;
					s_Playing.RemoveAt(i);
					continue;
				}
				a.time += seconds;
				float length = a.clip.length;
				if (a.time < length) continue;
				if (a.loop && length > 0f) {
					a.time %= length;
				} else {
					a.Stop();
					s_Playing.RemoveAt(i);
				}
			}
		}

		internal static void Reset() {
			foreach (AudioSource a in s_Playing) a.m_Playing = false;
			s_Playing.Clear();
		}
	}
}
