/*
 * A tracing animation that holds a sprite, a tick duration, and reverse and loop flags. Stop halts
 * every coroutine on the object and moves the sprite back to the node collection's origin.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	using UnityEngine;

	using Wellezo.Casino.Unity;
	using Wellezo.Poker.Slots.Common.Model;
	
	public class TracingPayLineAnimation : PayLineAnimation
	{
		public GameObject			sprite;
		public float				tickDuration;
		public bool					reverse;
		public bool					loop;
		
		protected override void PlayOnce()
		{
		}
		
		protected override void PlayLoop()
		{
		}
		
		protected override void Stop()
		{
			StopAllCoroutines();
			
			this.sprite.transform.position = this.nodePositions.transform.position;
		}
		
		private void ResetPosition(Vector3 position)
		{
			// Keeping the sprite's own z preserves its depth while x and y move.
			this.sprite.transform.position = new Vector3(position.x, position.y, this.sprite.transform.position.z);
		}
	}
}
