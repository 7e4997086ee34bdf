/*
 * Translates Windows Forms key codes and single characters into the VNC client library's X keysym
 * values. GetSymbolFromKey works in two passes. A first switch covers keys whose symbol never
 * depends on Shift or Caps Lock. Only when that switch yields NoSymbol does a second switch pick
 * letter, digit, punctuation and keypad symbols, using the Shift flag from modifiers and the live
 * Caps Lock state. GetSymbolFromChar maps an already-formed character by arithmetic and reads no
 * keyboard state. No state is shared between the two methods.
 */
using System.Windows.Forms;
using MarcusW.VncClient;

namespace EasyConnect.Protocols.Vnc
{
    /// <summary>
    /// Stateless helper where every mapping lives inside the two methods. Supporting another key
    /// means adding a case to the right switch of GetSymbolFromKey, the first one if its symbol is
    /// fixed and the second if Shift or Caps Lock should change it.
    /// </summary>
    public static class VncKeyMapping
    {

        /// <summary>
        /// Expects key to be a bare key code such as KeyEventArgs.KeyCode, with modifier flags
        /// passed separately. A value that still carries modifier bits matches no case apart from
        /// the bare Shift, Control and Alt flag values, so it yields NoSymbol. Only the Shift bit
        /// of modifiers is ever read; Control and Alt bits in it have no effect on the result.
        /// </summary>
        public static KeySymbol GetSymbolFromKey(Keys key, Keys modifiers)
        {
            KeySymbol keysym;

            // First pass: the symbol is fixed by the key alone, so neither modifiers nor Caps Lock
            // are consulted here.
            switch (key)
            {
                // Cancel, LineFeed, Clear, Select, Execute and Help each map one to one to the X
                // symbol of the same role.
                case Keys.Cancel: // 0x0003
                    keysym = KeySymbol.XK_Cancel;
                    break;

                case Keys.Back: // 0x0008
                    keysym = KeySymbol.XK_BackSpace;
                    break;

                case Keys.Tab: // 0x0009
                    keysym = KeySymbol.XK_Tab;
                    break;

                case Keys.LineFeed: // 0x000A
                    keysym = KeySymbol.XK_Linefeed;
                    break;

                case Keys.Clear: // 0x000C
                    keysym = KeySymbol.XK_Clear;
                    break;

                case Keys.Return: // 0x000D
                    keysym = KeySymbol.XK_Return;
                    break;

                case Keys.Pause: // 0x0013
                    keysym = KeySymbol.XK_Pause;
                    break;

                // Caps Lock is sent as a key of its own here; its toggle state is read separately
                // in the second pass to choose letter case.
                case Keys.Capital: // 0x0014
                    keysym = KeySymbol.XK_Caps_Lock;
                    break;

                case Keys.Escape: // 0x001B
                    keysym = KeySymbol.XK_Escape;
                    break;

                // Prior and Next share their values with Keys.PageUp and Keys.PageDown, and X uses
                // the same Prior/Next naming, so Page Up and Page Down land in these two cases.
                case Keys.Prior: // 0x0021
                    keysym = KeySymbol.XK_Prior;
                    break;

                case Keys.Next: // 0x0022
                    keysym = KeySymbol.XK_Next;
                    break;

                case Keys.End: // 0x0023
                    keysym = KeySymbol.XK_End;
                    break;

                case Keys.Home: // 0x0024
                    keysym = KeySymbol.XK_Home;
                    break;

                case Keys.Left: // 0x0025
                    keysym = KeySymbol.XK_Left;
                    break;

                case Keys.Up: // 0x0026
                    keysym = KeySymbol.XK_Up;
                    break;

                case Keys.Right: // 0x0027
                    keysym = KeySymbol.XK_Right;
                    break;

                case Keys.Down: // 0x0028
                    keysym = KeySymbol.XK_Down;
                    break;

                case Keys.Select: // 0x0029
                    keysym = KeySymbol.XK_Select;
                    break;

                case Keys.Print: // 0x002A
                    keysym = KeySymbol.XK_Print;
                    break;

                case Keys.Execute: // 0x002B
                    keysym = KeySymbol.XK_Execute;
                    break;

                case Keys.Insert: // 0x002D
                    keysym = KeySymbol.XK_Insert;
                    break;

                case Keys.Delete: // 0x002E
                    keysym = KeySymbol.XK_Delete;
                    break;

                case Keys.Help: // 0x002F
                    keysym = KeySymbol.XK_Help;
                    break;

                // The Windows keys go to the X Super keys and the Apps key to XK_Menu, keeping
                // left and right Windows keys apart.
                case Keys.LWin: // 0x005B
                    keysym = KeySymbol.XK_Super_L;
                    break;

                case Keys.RWin: // 0x005C
                    keysym = KeySymbol.XK_Super_R;
                    break;

                case Keys.Apps: // 0x005D
                    keysym = KeySymbol.XK_Menu;
                    break;

                case Keys.F1: // 0x0070
                    keysym = KeySymbol.XK_F1;
                    break;

                case Keys.F2: // 0x0071
                    keysym = KeySymbol.XK_F2;
                    break;

                case Keys.F3: // 0x0072
                    keysym = KeySymbol.XK_F3;
                    break;

                case Keys.F4: // 0x0073
                    keysym = KeySymbol.XK_F4;
                    break;

                case Keys.F5: // 0x0074
                    keysym = KeySymbol.XK_F5;
                    break;

                case Keys.F6: // 0x0075
                    keysym = KeySymbol.XK_F6;
                    break;

                case Keys.F7: // 0x0076
                    keysym = KeySymbol.XK_F7;
                    break;

                case Keys.F8: // 0x0077
                    keysym = KeySymbol.XK_F8;
                    break;

                case Keys.F9: // 0x0078
                    keysym = KeySymbol.XK_F9;
                    break;

                case Keys.F10: // 0x0079
                    keysym = KeySymbol.XK_F10;
                    break;

                case Keys.F11: // 0x007A
                    keysym = KeySymbol.XK_F11;
                    break;

                case Keys.F12: // 0x007B
                    keysym = KeySymbol.XK_F12;
                    break;

                case Keys.F13: // 0x007C
                    keysym = KeySymbol.XK_F13;
                    break;

                case Keys.F14: // 0x007D
                    keysym = KeySymbol.XK_F14;
                    break;

                case Keys.F15: // 0x007E
                    keysym = KeySymbol.XK_F15;
                    break;

                case Keys.F16: // 0x007F
                    keysym = KeySymbol.XK_F16;
                    break;

                case Keys.F17: // 0x0080
                    keysym = KeySymbol.XK_F17;
                    break;

                case Keys.F18: // 0x0081
                    keysym = KeySymbol.XK_F18;
                    break;

                case Keys.F19: // 0x0082
                    keysym = KeySymbol.XK_F19;
                    break;

                case Keys.F20: // 0x0083
                    keysym = KeySymbol.XK_F20;
                    break;

                case Keys.F21: // 0x0084
                    keysym = KeySymbol.XK_F21;
                    break;

                case Keys.F22: // 0x0085
                    keysym = KeySymbol.XK_F22;
                    break;

                case Keys.F23: // 0x0086
                    keysym = KeySymbol.XK_F23;
                    break;

                case Keys.F24: // 0x0087
                    keysym = KeySymbol.XK_F24;
                    break;

                // Num Lock and Scroll Lock are sent as plain keys; their toggle states are not
                // consulted anywhere in this method.
                case Keys.NumLock: // 0x0090
                    keysym = KeySymbol.XK_Num_Lock;
                    break;

                case Keys.Scroll: // 0x0091
                    keysym = KeySymbol.XK_Scroll_Lock;
                    break;

                // Generic, left and bare-flag Shift values all become the left Shift symbol, and
                // only RShiftKey yields the right one. Keys.Shift matches only when key is exactly
                // the 0x10000 flag with no key code bits.
                case Keys.ShiftKey: // 0x0010
                case Keys.LShiftKey: // 0x00A0
                case Keys.Shift: // 0x10000
                    keysym = KeySymbol.XK_Shift_L;
                    break;

                case Keys.RShiftKey: // 0x00A1
                    keysym = KeySymbol.XK_Shift_R;
                    break;

                // Same scheme as Shift: only RControlKey gives the right-hand symbol.
                case Keys.ControlKey: // 0x0011
                case Keys.LControlKey: // 0x00A2
                case Keys.Control: // 0x20000
                    keysym = KeySymbol.XK_Control_L;
                    break;

                case Keys.RControlKey: // 0x00A3
                    keysym = KeySymbol.XK_Control_R;
                    break;

                // Every Alt variant, RMenu included, becomes XK_Alt_L, so this method never
                // returns a right Alt symbol.
                case Keys.Menu: // 0x0012
                case Keys.LMenu: // 0x00A4
                case Keys.RMenu: // 0x00A5
                case Keys.Alt: // 0x40000
                    keysym = KeySymbol.XK_Alt_L;
                    break;

                // NoSymbol makes the check below start the second pass.
                default:
                    keysym = KeySymbol.NoSymbol;
                    break;
            }

            // Runs only for keys the first switch did not list, so Caps Lock is queried only when
            // the key may need a case-dependent or Shift-dependent symbol.
            if (keysym == KeySymbol.NoSymbol)
            {
                // Reads the Caps Lock toggle at call time rather than from modifiers, so the
                // result reflects the lock state when this method runs, not when the key event was
                // raised.
                var capsLockOn = Control.IsKeyLocked(Keys.Capital);
                var shiftDown = (modifiers & Keys.Shift) == Keys.Shift;
                // Exclusive-or of Caps Lock and Shift: Caps on with Shift up gives 'A', Caps on
                // with Shift held gives 'a', both off gives 'a', and Shift alone gives 'A'.
                var isUppercase = (capsLockOn && !shiftDown) || (!capsLockOn && shiftDown);

                switch (key)
                {
                    // Space ignores isUppercase; it lands in this pass only because the first
                    // switch omits it.
                    case Keys.Space: // 0x0020
                        keysym = KeySymbol.XK_space;
                        break;

                    // Letters follow isUppercase, so Caps Lock affects them. For example, Keys.A
                    // with Shift in modifiers and Caps Lock off returns XK_A.
                    case Keys.A: // 0x0041
                        keysym = (isUppercase ? KeySymbol.XK_A : KeySymbol.XK_a);
                        break;

                    case Keys.B: // 0x0042
                        keysym = (isUppercase ? KeySymbol.XK_B : KeySymbol.XK_b);
                        break;

                    case Keys.C: // 0x0043
                        keysym = (isUppercase ? KeySymbol.XK_C : KeySymbol.XK_c);
                        break;

                    case Keys.D: // 0x0044
                        keysym = (isUppercase ? KeySymbol.XK_D : KeySymbol.XK_d);
                        break;

                    case Keys.E: // 0x0045
                        keysym = (isUppercase ? KeySymbol.XK_E : KeySymbol.XK_e);
                        break;

                    case Keys.F: // 0x0046
                        keysym = (isUppercase ? KeySymbol.XK_F : KeySymbol.XK_f);
                        break;

                    case Keys.G: // 0x0047
                        keysym = (isUppercase ? KeySymbol.XK_G : KeySymbol.XK_g);
                        break;

                    case Keys.H: // 0x0048
                        keysym = (isUppercase ? KeySymbol.XK_H : KeySymbol.XK_h);
                        break;

                    case Keys.I: // 0x0049
                        keysym = (isUppercase ? KeySymbol.XK_I : KeySymbol.XK_i);
                        break;

                    case Keys.J: // 0x004A
                        keysym = (isUppercase ? KeySymbol.XK_J : KeySymbol.XK_j);
                        break;

                    case Keys.K: // 0x004B
                        keysym = (isUppercase ? KeySymbol.XK_K : KeySymbol.XK_k);
                        break;

                    case Keys.L: // 0x004C
                        keysym = (isUppercase ? KeySymbol.XK_L : KeySymbol.XK_l);
                        break;

                    case Keys.M: // 0x004D
                        keysym = (isUppercase ? KeySymbol.XK_M : KeySymbol.XK_m);
                        break;

                    case Keys.N: // 0x004E
                        keysym = (isUppercase ? KeySymbol.XK_N : KeySymbol.XK_n);
                        break;

                    case Keys.O: // 0x004F
                        keysym = (isUppercase ? KeySymbol.XK_O : KeySymbol.XK_o);
                        break;

                    case Keys.P: // 0x0050
                        keysym = (isUppercase ? KeySymbol.XK_P : KeySymbol.XK_p);
                        break;

                    case Keys.Q: // 0x0051
                        keysym = (isUppercase ? KeySymbol.XK_Q : KeySymbol.XK_q);
                        break;

                    case Keys.R: // 0x0052
                        keysym = (isUppercase ? KeySymbol.XK_R : KeySymbol.XK_r);
                        break;

                    case Keys.S: // 0x0053
                        keysym = (isUppercase ? KeySymbol.XK_S : KeySymbol.XK_s);
                        break;

                    case Keys.T: // 0x0054
                        keysym = (isUppercase ? KeySymbol.XK_T : KeySymbol.XK_t);
                        break;

                    case Keys.U: // 0x0055
                        keysym = (isUppercase ? KeySymbol.XK_U : KeySymbol.XK_u);
                        break;

                    case Keys.V: // 0x0056
                        keysym = (isUppercase ? KeySymbol.XK_V : KeySymbol.XK_v);
                        break;

                    case Keys.W: // 0x0057
                        keysym = (isUppercase ? KeySymbol.XK_W : KeySymbol.XK_w);
                        break;

                    case Keys.X: // 0x0058
                        keysym = (isUppercase ? KeySymbol.XK_X : KeySymbol.XK_x);
                        break;

                    case Keys.Y: // 0x0059
                        keysym = (isUppercase ? KeySymbol.XK_Y : KeySymbol.XK_y);
                        break;

                    case Keys.Z: // 0x005A
                        keysym = (isUppercase ? KeySymbol.XK_Z : KeySymbol.XK_z);
                        break;

                    // Keypad digits map to keypad symbols whatever Shift or Caps Lock says.
                    case Keys.NumPad0: // 0x0060
                        keysym = KeySymbol.XK_KP_0;
                        break;

                    case Keys.NumPad1: // 0x0061
                        keysym = KeySymbol.XK_KP_1;
                        break;

                    case Keys.NumPad2: // 0x0062
                        keysym = KeySymbol.XK_KP_2;
                        break;

                    case Keys.NumPad3: // 0x0063
                        keysym = KeySymbol.XK_KP_3;
                        break;

                    case Keys.NumPad4: // 0x0064
                        keysym = KeySymbol.XK_KP_4;
                        break;

                    case Keys.NumPad5: // 0x0065
                        keysym = KeySymbol.XK_KP_5;
                        break;

                    case Keys.NumPad6: // 0x0066
                        keysym = KeySymbol.XK_KP_6;
                        break;

                    case Keys.NumPad7: // 0x0067
                        keysym = KeySymbol.XK_KP_7;
                        break;

                    case Keys.NumPad8: // 0x0068
                        keysym = KeySymbol.XK_KP_8;
                        break;

                    case Keys.NumPad9: // 0x0069
                        keysym = KeySymbol.XK_KP_9;
                        break;

                    // Keypad operators always give keypad symbols, while the main-row minus and
                    // plus keys are the Oem cases below. Keys.Separator (0x6C) is not listed and
                    // yields NoSymbol.
                    case Keys.Multiply: // 0x006A
                        keysym = KeySymbol.XK_KP_Multiply;
                        break;

                    case Keys.Add: // 0x006B
                        keysym = KeySymbol.XK_KP_Add;
                        break;

                    case Keys.Subtract: // 0x006D
                        keysym = KeySymbol.XK_KP_Subtract;
                        break;

                    case Keys.Decimal: // 0x006E
                        keysym = KeySymbol.XK_KP_Decimal;
                        break;

                    case Keys.Divide: // 0x006F
                        keysym = KeySymbol.XK_KP_Divide;
                        break;

                    // The digit row tests only the Shift flag and not Caps Lock, since Caps Lock
                    // does not shift digits. The shifted symbols are fixed to a US pairing, so
                    // Keys.D2 with Shift gives XK_at whichever layout Windows has active.
                    case Keys.D1: // 0x0031
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_exclam : KeySymbol.XK_1);
                        break;

                    case Keys.D2: // 0x0032
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_at : KeySymbol.XK_2);
                        break;

                    case Keys.D3: // 0x0033
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_numbersign : KeySymbol.XK_3);
                        break;

                    case Keys.D4: // 0x0034
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_dollar : KeySymbol.XK_4);
                        break;

                    case Keys.D5: // 0x0035
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_percent : KeySymbol.XK_5);
                        break;

                    case Keys.D6: // 0x0036
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_asciicircum : KeySymbol.XK_6);
                        break;

                    case Keys.D7: // 0x0037
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_ampersand : KeySymbol.XK_7);
                        break;

                    case Keys.D8: // 0x0038
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_asterisk : KeySymbol.XK_8);
                        break;

                    case Keys.D9: // 0x0039
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_parenleft : KeySymbol.XK_9);
                        break;

                    case Keys.D0: // 0x0030
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_parenright : KeySymbol.XK_0);
                        break;

                    // Oem punctuation keys follow the same Shift-only rule and US pairing. For
                    // example, Keys.Oemplus yields XK_equal without Shift and XK_plus with it.
                    case Keys.OemMinus: // 0x00BD
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_underscore : KeySymbol.XK_minus);
                        break;

                    case Keys.Oemplus: // 0x00BB
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_plus : KeySymbol.XK_equal);
                        break;

                    case Keys.OemOpenBrackets: // 0x00DB
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_braceleft : KeySymbol.XK_bracketleft);
                        break;

                    case Keys.OemCloseBrackets: // 0x00DD
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_braceright : KeySymbol.XK_bracketright);
                        break;

                    // OemPipe (0xDC) gives backslash or bar. Keys.OemBackslash (0xE2) is not
                    // listed and yields NoSymbol.
                    case Keys.OemPipe: // 0x00DC
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_bar : KeySymbol.XK_backslash);
                        break;

                    // Unshifted gives grave and shifted gives asciitilde.
                    case Keys.Oemtilde: // 0x00C0
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_asciitilde : KeySymbol.XK_grave);
                        break;

                    case Keys.OemSemicolon: // 0x00BA
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_colon : KeySymbol.XK_semicolon);
                        break;

                    case Keys.OemQuotes: // 0x00DE
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_quotedbl : KeySymbol.XK_apostrophe);
                        break;

                    case Keys.Oemcomma: // 0x00BC
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_less : KeySymbol.XK_comma);
                        break;

                    case Keys.OemPeriod: // 0x00BE
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_greater : KeySymbol.XK_period);
                        break;

                    case Keys.OemQuestion: // 0x00BF
                        keysym = ((modifiers & Keys.Shift) == Keys.Shift ? KeySymbol.XK_question : KeySymbol.XK_slash);
                        break;

                    // Keys matched by neither switch, such as media, browser or IME keys, come
                    // back as NoSymbol, which callers have to treat as having no mapping.
                    default:
                        keysym = KeySymbol.NoSymbol;
                        break;
                }
            }

            // keysym is set on every branch of both switches, so the result is either a mapped
            // symbol or NoSymbol.
            return keysym;
        }

        /// <summary>
        /// Maps a character directly, without looking at keys, modifiers or lock states, so any
        /// Shift or Caps Lock effect must already be part of c.
        /// </summary>
        public static KeySymbol GetSymbolFromChar(char c)
        {
            // Printable ASCII from space (0x20) to tilde (0x7E) is mapped by offset from XK_space.
            // This relies on X keysyms in this range equalling their ASCII codes: 'A' (0x41) is
            // 0x21 past space, giving XK_A.
            if ((c >= ' ') && (c <= '~'))
                return KeySymbol.XK_space + (c - ' ');

            // Every other char, including control characters such as '\r' and DEL, sets bit 24
            // over the UTF-16 code unit, which is the X keysym form for a Unicode code point. For
            // example, 'é' (0xE9) yields 0x10000E9. A surrogate half goes through the same way,
            // since only one char is seen at a time.
            return (KeySymbol)(0x1000000 | c);
        }

    }
}
