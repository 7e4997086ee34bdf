/*
 * Checks the order of offered encodings against the protected default order, which a nested
 * subclass exposes.
 */
using System.Collections.Generic;
using System.Linq;
using EasyConnect.Protocols.Vnc;
using MarcusW.VncClient.Protocol;
using Xunit;

namespace Tests
{
    public class VncProtocolImplementationTests
    {
        // Exposes the library's default order, to compare against.
        private class Implementation : VncProtocolImplementation
        {
            public List<string> DefaultNames() => GetDefaultEncodingTypes(new RfbConnectionContext()).Select(t => t.Name).ToList();

            /// <summary>
            /// These tests compare order, so they rely on the returned collection enumerating in
            /// the order it offers.
            /// </summary>
            public List<string> OfferedNames() => CreateEncodingTypesCollection(new RfbConnectionContext()).Select(t => t.Name).ToList();
        }

        [Fact]
        public void PreferredTypeComesFirstAndTheRestKeepDefaultOrder()
        {
            var implementation = new Implementation { PreferredEncodingType = "ZRLE" };
            var defaults = implementation.DefaultNames();

            var expected = new[] { "ZRLE" }.Concat(defaults.Where(n => n != "ZRLE"));
            Assert.Equal(expected, implementation.OfferedNames());
        }

        [Fact]
        public void UnmatchedNameLeavesDefaultOrder()
        {
            // The lowercase name must not match ZRLE, so the offer keeps the default order.
            var implementation = new Implementation { PreferredEncodingType = "zrle" };

            Assert.Equal(implementation.DefaultNames(), implementation.OfferedNames());
        }

        [Fact]
        public void EmptyPreferenceOffersTheDefaults()
        {
            var implementation = new Implementation { PreferredEncodingType = "" };

            // Both lists are sorted, so this compares only which names are offered and not their
            // order.
            Assert.Equal(implementation.DefaultNames().OrderBy(n => n), implementation.OfferedNames().OrderBy(n => n));
        }
    }
}
