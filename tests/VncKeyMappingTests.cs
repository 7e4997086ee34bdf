using System.Windows.Forms;
using EasyConnect.Protocols.Vnc;
using MarcusW.VncClient;
using Xunit;

namespace Tests
{
    // Run under a fresh Xvfb, where Caps Lock is off.
    public class VncKeyMappingTests
    {
        [Theory]
        // Letters follow Shift.
        [InlineData(Keys.A, Keys.None, KeySymbol.XK_a)]
        [InlineData(Keys.A, Keys.Shift, KeySymbol.XK_A)]
        // First-pass keys ignore modifiers; flag values and right Alt map to the left-hand key.
        [InlineData(Keys.F5, Keys.Shift, KeySymbol.XK_F5)]
        [InlineData(Keys.Shift, Keys.None, KeySymbol.XK_Shift_L)]
        [InlineData(Keys.RMenu, Keys.None, KeySymbol.XK_Alt_L)]
        // The number row and punctuation follow Shift; the keypad does not.
        [InlineData(Keys.D2, Keys.None, KeySymbol.XK_2)]
        [InlineData(Keys.D2, Keys.Shift, KeySymbol.XK_at)]
        [InlineData(Keys.OemQuestion, Keys.Shift, KeySymbol.XK_question)]
        [InlineData(Keys.NumPad7, Keys.Shift, KeySymbol.XK_KP_7)]
        public void KeyGivesSymbol(Keys key, Keys modifiers, KeySymbol expected)
        {
            Assert.Equal(expected, VncKeyMapping.GetSymbolFromKey(key, modifiers));
        }

        [Theory]
        [InlineData(Keys.VolumeUp)]
        [InlineData(Keys.A | Keys.Control)]
        public void UnmappedOrCombinedKeyGivesNoSymbol(Keys key)
        {
            Assert.Equal(KeySymbol.NoSymbol, VncKeyMapping.GetSymbolFromKey(key, Keys.None));
        }

        [Theory]
        [InlineData(' ', 0x20)]
        [InlineData('~', 0x7E)]
        [InlineData('é', 0x10000E9)]
        public void CharacterGivesAsciiOrUnicodeSymbol(char c, int expected)
        {
            Assert.Equal(expected, (int)VncKeyMapping.GetSymbolFromChar(c));
        }
    }
}
