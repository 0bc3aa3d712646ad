// Stand-in for the 3D audio asset's TBE_3DCore.TBE_Source, not the asset itself: plain state, no
// sound. It plays from Play(), or once PlayDelayed's delay is over.
using UnityEngine;

namespace TBE_3DCore
{
	public class TBE_Source : MonoBehaviour
	{
		public AudioClip clip;
		public float time;
		public float volume = 1f;
		public float pitch = 1f;
		public float minimumDistance = 1f;
		public float maximumDistance = 100f;
		float playsFrom = float.PositiveInfinity;

		public bool isPlaying
		{
			get { return Time.time >= playsFrom; }
		}

		public void Play()
		{
			playsFrom = Time.time;
		}

		public void PlayDelayed(float delay)
		{
			playsFrom = Time.time + delay;
		}
	}
}
