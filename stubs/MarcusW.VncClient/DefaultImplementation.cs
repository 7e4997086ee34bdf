// Stand-in for the VNC client library, which the package registry here does not serve.
// It offers encoding types by name only; it has no connection, transport or decoding.
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using MarcusW.VncClient.Protocol.EncodingTypes;

namespace MarcusW.VncClient.Protocol.Implementation
{
    public class DefaultImplementation
    {
        // The standard encodings and pseudo-encodings of RFC 6143 section 7.7, in its order.
        private static readonly string[] DefaultEncodingNames =
            { "Raw", "CopyRect", "RRE", "Hextile", "TRLE", "ZRLE", "Cursor", "DesktopSize" };

        /// <summary>The encoding types offered to the server.</summary>
        public virtual IImmutableSet<IEncodingType> CreateEncodingTypesCollection(RfbConnectionContext context)
        {
            return GetDefaultEncodingTypes(context).ToImmutableHashSet();
        }

        /// <summary>The default encoding types, in their default order.</summary>
        protected IEnumerable<IEncodingType> GetDefaultEncodingTypes(RfbConnectionContext context)
        {
            return DefaultEncodingNames.Select(name => new EncodingType(name));
        }
    }
}
