/*
 * Component holding the inspector-set animations, particle systems and sound group names for one
 * win effect, with Play and Stop entry points.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
	public class WinAnimation : Behavior
	{
        public Animation[] animations;
        public ParticleSystem[] particleSystems;
        public string[] masterAudioSoundGroups;

        public void Play()
        {
        }

        public void Stop()
        {
        }
	}
}
