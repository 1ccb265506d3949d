namespace Wellezo.Casino.Platform.Zoom
{
    /// <summary>
    /// All packets in zoom actually inherit, so it makes sense to have an inheritence chain here too.
    /// </summary>
    public interface IZoomPacket
    {
        string commandKey
        {
            get;
        }

        string actionKey
        {
            get;
        }
    }
}
