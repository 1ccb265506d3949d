/*
 * Declares an in-memory goods store, with goods keyed by string and guarded by a dedicated lock
 * object.
 */
using System.Collections.Generic;

namespace Economy
{
	public class GoodsInMemoryDao : GoodsDataAccessObject
	{
		private Dictionary<string, Good> goods;
		private readonly object goodsLock = new object();

		public GoodsInMemoryDao ()
		{
		}

		public void WipeAll()
		{
		}
	}
}
