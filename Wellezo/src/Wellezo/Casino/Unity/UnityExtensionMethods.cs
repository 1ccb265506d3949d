/*
 * Extension helpers for Unity objects. They set a single axis of local position, reparent without
 * changing local values, reset transforms, set a layer down a hierarchy, destroy children by
 * predicate, build a bracketed list string for logs and assign an NGUI press handler. The
 * GameObject overloads forward to the Transform versions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Unity
{
	public static class UnityExtensionMethods
	{
		#region Position

		/// <summary>
		/// Vector3 is a struct, so the changed copy must be written back; y and z stay as they
		/// were.
		/// </summary>
		public static void SetX(this Transform transform, float x)
		{
			Vector3 position = transform.localPosition;
			position.x = x;
			transform.localPosition = position;
		}

		public static void SetY(this Transform transform, float y)
		{
			Vector3 position = transform.localPosition;
			position.y = y;
			transform.localPosition = position;
		}

		public static void SetZ(this Transform transform, float z)
		{
			Vector3 position = transform.localPosition;
			position.z = z;
			transform.localPosition = position;
		}

		public static Vector3 Plus(this Vector3 vector, Vector3 offset)
		{
			return vector + offset;
		}
		#endregion

		#region Hierarchy

		/// <summary>
		/// Plain parent assignment keeps the world values and changes the local ones; saving and
		/// restoring keeps the local values instead. For example, local position (1,0,0) under an
		/// unrotated, unscaled parent at (5,0,0) ends at world (6,0,0).
		/// </summary>
		public static void SetParentKeepLocalTransformation(this Transform transform, Transform parent)
		{
			Vector3 localPosition = transform.localPosition;
			Quaternion localRotation = transform.localRotation;
			Vector3 localScale = transform.localScale;

			transform.parent = parent;

			transform.localPosition = localPosition;
			transform.localRotation = localRotation;
			transform.localScale = localScale;
		}

		public static void SetIdentityTransformation(this GameObject gameObject)
		{
			gameObject.transform.SetIdentityTransformation();
		}

		public static void SetIdentityTransformation(this Transform transform)
		{
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
		}

		/// <summary>
		/// Enumerating a Transform lists every child, inactive ones included, so every descendant
		/// gets the layer.
		/// </summary>
		public static void SetLayerRecursive(this Transform transform, int layer)
		{
			transform.gameObject.layer = layer;

			foreach (Transform child in transform)
			{
				child.SetLayerRecursive(layer);
			}
		}

		public static void SetParentKeepLocalTransformation(this GameObject gameObject, GameObject parent)
		{
			// A null parent GameObject moves the object to the scene root.
			gameObject.transform.SetParentKeepLocalTransformation(parent != null ? parent.transform : null);
		}

		public static void SetParentKeepLocalTransformation(this GameObject gameObject, Transform parent)
		{
			gameObject.transform.SetParentKeepLocalTransformation(parent);
		}

		public static void SetLayerRecursive(this GameObject gameObject, int layer)
		{
			gameObject.transform.SetLayerRecursive(layer);
		}

		public static void Destroy(this GameObject gameObject)
		{
			UnityEngine.Object.Destroy(gameObject);
		}

		public static void DestroyChildren(this GameObject gameObject)
		{
			gameObject.DestroyChildren(null);
		}

		public static void DestroyChildren(this GameObject gameObject, Func<GameObject, bool> predicate)
		{
			// Children are collected first and destroyed afterwards, so the hierarchy doesn't
			// change while it is being enumerated; Destroy itself takes effect at the end of the
			// frame.
			List<GameObject> childrenToDestroy = new List<GameObject>();

			foreach (Transform child in gameObject.transform)
			{
				// A null predicate selects every child.
				if (predicate == null || predicate(child.gameObject))
				{
					childrenToDestroy.Add(child.gameObject);
				}
			}

			foreach (GameObject child in childrenToDestroy)
			{
				UnityEngine.Object.Destroy(child);
			}
		}
		#endregion

		#region Debug

		/// <summary>
		/// The list's items, comma separated, in brackets, for the log.
		/// </summary>
		public static string CTDebugString(this List<string> list)
		{
			// For example, a list of x and y gives "[x, y]", and an empty list gives "[]".
			return "[" + string.Join(", ", list.ToArray()) + "]";
		}
		#endregion

		#region Events
		/// <summary>
		/// Makes the handler the object's one press handler (called on press and release).
		/// </summary>
		public static void SetOnClick(this UIEventListener listener, UIEventListener.BoolDelegate handler)
		{
			// Assigns rather than adds, so any earlier press handler is replaced.
			listener.onPress = handler;
		}
		#endregion
	}
}
