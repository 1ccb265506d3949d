/*
 * Extension request that picks a room for a shootout by its id and version id, both sent as
 * integers.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class PickRoom : XtRequestBase
	{
		public override string commandKey
		{
			get { return "pickRoom"; }
		}

		public int shootoutId;
		public int shootoutVersionId;

		public PickRoom()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["shootoutId"] = this.shootoutId;
			dataObject.Children["shootoutVersionId"] = this.shootoutVersionId;
		}
	}
}
