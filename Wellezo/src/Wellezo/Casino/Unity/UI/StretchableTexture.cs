using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public class StretchableTexture : UITexture
	{
		Rect preStretchUv;
		bool hasCachedUv = false;
		
		#region Inherited methods
		
		public override Texture mainTexture
		{
			set
			{
				base.mainTexture = value;
				ResetUV();
			}
		}
		
		/// <summary>
		/// Fill the buffers.
		/// </summary>
		
		public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
		{
			Texture tex = mainTexture;
			if (tex == null) return;
			
			Rect tempInner = new Rect();
			if (tex != null)
			{
				tempInner = this.uvRect;
				// Ugly, but if we adjust here and then adjust after OnFill, we'll have a mismatch.
				tempInner.width += tempInner.x;
				tempInner.height += tempInner.y;
				this.uvRect = tempInner;
			}
			
			int vertStart = verts.size, uvStart = uvs.size, colStart = cols.size;
			base.OnFill(verts, uvs, cols);
			
			Rect tempOuter = uvRect;
			float textureWidth = tex != null ? tex.width : mWidth;
			float textureHeight = tex != null ? tex.height : mHeight;
			
			if (outerUV == tempOuter)
			{
				hasCachedUv = false;
				
				tempOuter.width -= tempInner.x;
				tempOuter.height -= tempInner.y;
				uvRect = tempOuter;
				return;
			}
			
			// Step 1: Stretch largest part of Rect.
			Rect sizedRect = tempOuter;
			uvRect = sizedRect;
			verts.size = vertStart; uvs.size = uvStart; cols.size = colStart;
			base.OnFill (verts, uvs, cols);
			
			// Step 2: Reset UI back to normalize size. Track width of pieces.
			hasCachedUv = false;
			
			tempOuter.width -= tempInner.x;
			tempOuter.height -= tempInner.y;
			uvRect = tempOuter;
			verts.size = vertStart; uvs.size = uvStart; cols.size = colStart;
			base.OnFill (verts, uvs, cols);
		}
		#endregion
		
		#region Public methods
		
		/// <summary>
		/// Reset the UV coordinates to the saved original settings.
		/// </summary>
		
		public void ResetUV()
		{
			if (hasCachedUv)
			{
				hasCachedUv = false;
				uvRect = preStretchUv;
			}
		}
		
		/// <summary>
		/// Reset the UV and texture coordinates to the saved original settings.
		/// </summary>
		
		public void ResetDimensions()
		{
			if (outerUV == uvRect)
			{
				UIEdge tempEdge = border;
				uvRect = outerUV;
				border = new UIEdge();
				Width = outerUV.width;
				Height = outerUV.height;
				border = tempEdge;
			}
		}
		#endregion
	}
}
