/*
 * Copies the unreachable-protect details from a table response packet into a read-only object:
 * whether the hand completed, how many protects were used, the maximum allowed and the chip
 * change. Each value is set once in the constructor, and the private setters keep it fixed
 * afterwards.
 */
using Packets = Wellezo.Casino.Platform.SmartFox.Packets;

namespace Wellezo.Poker.Player
{
   public class UnreachableProtectInfo
   {      
      private bool m_handCompleted = false;
      private int m_usedUnreachableProtects = 0;
      private int m_maxUnreachableProtects = 0;
      private long m_chipDelta = 0;

      /// <summary>
      /// The packet is read without a null check, so a null packet throws a NullReferenceException.
      /// </summary>
      public UnreachableProtectInfo(Packets.Response.TableResponse.UnreachableProtectInfo unreachableProtectInfo)
      {
         this.handCompleted = unreachableProtectInfo.handCompleted;
         this.usedUnreachableProtects = unreachableProtectInfo.usedUnreachableProtects;
         this.maxUnreachableProtects = unreachableProtectInfo.maxUnreachableProtects;
         this.chipDelta = unreachableProtectInfo.chipDelta;
      }

		#region Unreachable Protect Info properties


		public bool handCompleted
      {
         get { return m_handCompleted; }
         private set { m_handCompleted = value; }
      }
      public int usedUnreachableProtects
      {
         get { return m_usedUnreachableProtects; }
         private set { m_usedUnreachableProtects = value; }
      }
      public int maxUnreachableProtects
      {
         get { return m_maxUnreachableProtects; }
         private set { m_maxUnreachableProtects = value; }
      }
      public long chipDelta
      {
         get { return m_chipDelta; }
         private set { m_chipDelta = value; }
      }

		#endregion
	}
}
