// Stand-in for UnityEngine.Matrix4x4 as the game uses it: a transform's mapping of points between its own
// space and the world's. It keeps the mapping itself rather than the sixteen numbers.
using System;

namespace UnityEngine
{
	public struct Matrix4x4
	{
		private readonly Func<Vector3, Vector3> map;

		internal Matrix4x4(Func<Vector3, Vector3> map)
		{
			this.map = map;
		}

		/// <summary>b's mapping, then a's.</summary>
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			return new Matrix4x4(p => a.MultiplyPoint3x4(b.MultiplyPoint3x4(p)));
		}

		/// <summary>The point moved, turned and scaled as the matrix says.</summary>
		public Vector3 MultiplyPoint3x4(Vector3 point)
		{
			return map == null ? point : map(point);
		}
	}
}
