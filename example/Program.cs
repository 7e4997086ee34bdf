/*
 * Prints the encoding types that VncProtocolImplementation offers for a preferred encoding name,
 * then the key symbols VncKeyMapping gives for each middle argument and for each character of the
 * last one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.Protocols.Vnc;
using MarcusW.VncClient.Protocol;

namespace Example
{
    // Usage: Example.exe PREFERRED-ENCODING [KEY ...] TEXT, where a key is a Keys name with optional
    // modifiers, such as Shift+D2.
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With fewer than two arguments there is no text argument, so it exits with code 2.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example.exe PREFERRED-ENCODING [KEY ...] TEXT");
                return 2;
            }

            var implementation = new VncProtocolImplementation { PreferredEncodingType = args[0] };
            var offered = implementation.CreateEncodingTypesCollection(new RfbConnectionContext());
            Console.WriteLine("encodings: " + string.Join(", ", offered.Select(t => t.Name)));

            // Only the arguments between the first and the last are keys; with exactly two
            // arguments there are none.
            foreach (var name in args.Skip(1).Take(args.Length - 2))
            {
                var key = Keys.None;
                var modifiers = Keys.None;
                var parts = name.Split('+');
                for (var i = 0; i < parts.Length; i++)
                {
                    // TryParse also accepts numbers and comma lists, so IsDefined rejects results
                    // that match no named member.
                    if (!Enum.TryParse(parts[i], out Keys value) || !Enum.IsDefined(typeof(Keys), value))
                    {
                        Console.WriteLine($"key {name}: '{parts[i]}' is not a key name");
                        break;
                    }
                    // Every part but the last is a modifier; for Shift+D2, modifiers is Shift and
                    // key is D2.
                    if (i < parts.Length - 1)
                        modifiers |= value;
                    else
                        key = value;
                }
                // A key with a bad part, or whose last part is None, prints nothing.
                if (key != Keys.None)
                    Print("key " + name, VncKeyMapping.GetSymbolFromKey(key, modifiers));
            }

            foreach (var c in args[args.Length - 1])
                Print($"char '{c}'", VncKeyMapping.GetSymbolFromChar(c));
            return 0;
        }

        private static void Print(string what, MarcusW.VncClient.KeySymbol symbol)
        {
            // X4 pads to at least four hex digits, and wider values such as 0x10000E9 print in
            // full.
            Console.WriteLine($"{what}: {symbol} 0x{(int)symbol:X4}");
        }
    }
}
