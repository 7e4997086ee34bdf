/*
 * Lets a caller move one named encoding type to the front of the set offered to the server,
 * leaving the library's default order otherwise unchanged.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using MarcusW.VncClient.Protocol.EncodingTypes;
using MarcusW.VncClient.Protocol.Implementation;
using MarcusW.VncClient.Protocol;

namespace EasyConnect.Protocols.Vnc
{
    public class VncProtocolImplementation : DefaultImplementation
    {
        /// <summary>
        /// Matched case-sensitively against IEncodingType.Name; null or empty keeps the base set.
        /// </summary>
        public string PreferredEncodingType { get; set; }

        public override IImmutableSet<IEncodingType> CreateEncodingTypesCollection(RfbConnectionContext context)
        {
            if (string.IsNullOrEmpty(PreferredEncodingType))
            {
                return base.CreateEncodingTypesCollection(context);
            }

            var list = GetDefaultEncodingTypes(context).ToList();

            // An unknown name leaves the order as is, while two types sharing that name would make
            // SingleOrDefault throw.
            var selectedEncoding = list.SingleOrDefault(t => t.Name == PreferredEncodingType);

            if (selectedEncoding != null)
            {
                list.Remove(selectedEncoding);
                list.Insert(0, selectedEncoding);
            }

            // The set is ordered by list position, so the server sees the chosen type first.
            return list.ToImmutableSortedSet(Comparer<IEncodingType>.Create((a, b) => list.IndexOf(a).CompareTo(list.IndexOf(b))));
        }

    }
}
