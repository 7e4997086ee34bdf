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
        [InlineData(Keys.A, Keys.None, KeySymbol.XK_a)]
        [InlineData(Keys.A, Keys.Shift, KeySymbol.XK_A)]
        public void LetterFollowsShift(Keys key, Keys modifiers, KeySymbol expected)
        {
            Assert.Equal(expected, VncKeyMapping.GetSymbolFromKey(key, modifiers));
        }
    }
}
