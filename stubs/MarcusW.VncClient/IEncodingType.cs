// Stand-in for the VNC client library, which the package registry here does not serve.
namespace MarcusW.VncClient.Protocol.EncodingTypes
{
    /// <summary>An RFB encoding type that the client can offer to the server.</summary>
    public interface IEncodingType
    {
        string Name { get; }
    }

    internal sealed class EncodingType : IEncodingType
    {
        public EncodingType(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
