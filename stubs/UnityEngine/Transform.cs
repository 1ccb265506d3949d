// Stand-in for UnityEngine.Transform: the parent/child hierarchy with local position, rotation and scale.
// World values are composed from the parents' (rotation is applied; no rendering).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>A copy of the children; connection threads parent objects too, so the list is locked.</summary>
		internal Transform[] Children { get { lock (children) return children.ToArray(); } }
		private Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; }

		public Transform()
		{
			localRotation = Quaternion.identity;
			localScale = Vector3.one;
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 worldPos = position;
			if (parentTransform != null) lock (parentTransform.children) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) lock (p.children) p.children.Add(this);
			if (worldPositionStays && !destroyed) position = worldPos;
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform p = parentTransform; p != null; p = p.parentTransform) s = Vector3.Scale(s, p.localScale);
				return s;
			}
		}

		/// <summary>Maps points of this transform's space into the world's.</summary>
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(TransformPoint); } }

		/// <summary>Maps points of the world into this transform's space.</summary>
		public Matrix4x4 worldToLocalMatrix { get { return new Matrix4x4(InverseTransformPoint); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(p, lossyScale); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		public void Translate(Vector3 delta) { localPosition += delta; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.Children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.parentTransform) if (t == p) return true;
			return false;
		}

		public void DetachChildren() { foreach (Transform c in Children) c.SetParent(null); }
		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		public void SetAsLastSibling() { if (parentTransform != null) lock (parentTransform.children) { parentTransform.children.Remove(this); parentTransform.children.Add(this); } }
		public void SetAsFirstSibling() { if (parentTransform != null) lock (parentTransform.children) { parentTransform.children.Remove(this); parentTransform.children.Insert(0, this); } }

		public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }

		internal void CopyFrom(Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
			localScale = other.localScale;
		}
	}
}
