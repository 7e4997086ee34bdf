// Stand-in for the VNC client library, which the package registry here does not serve.
// Nothing here reads the connection's state, so the context holds none.
namespace MarcusW.VncClient.Protocol
{
    public class RfbConnectionContext
    {
    }
}
