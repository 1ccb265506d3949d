/*
 * Component referencing a BoxCollider and a UISprite, with Awake and Start hooks.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public class Checkbox : Behavior
	{
		public BoxCollider boxCollider;

		public UISprite checkbox;

		public Checkbox()
		{
		}

		public void Awake()
		{
		}

		public void Start()
		{
		}
	}
}
