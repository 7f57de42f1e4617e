/*
 * Keeps typed characters in a SecureString rather than in the box, which shows only the mask
 * character, and exchanges that input through ProtectedText as Base64 text protected with DPAPI.
 * Key presses add or remove characters only at the end of the SecureString. Caret keys, paste and
 * the context menu are blocked so the box and the SecureString stay the same length, and a mouse
 * click empties both. The getter encrypts under machine scope, and the setter decrypts and
 * rebuilds the SecureString.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace SecureData
{
    public sealed class SecureStringTextBox : TextBox
    {
        
        /// <summary>
        /// Working value of the ProtectedText getter, overwritten on each read.
        /// </summary>
        string protectedText;

        #region Instance Variables (1) 

        SecureString SecureInput = new SecureString();

        #endregion Instance Variables 

        public SecureStringTextBox()
        {
            // An empty menu replaces the default one, so cut, copy and paste can't be reached by
            // right-click.
            ContextMenu = new ContextMenu();
            BorderStyle = BorderStyle.FixedSingle;
            PasswordChar = '*';
            // no select all, cut, paste or undo: the text only grows and shrinks at its end
            ShortcutsEnabled = false;
        }

        #region Instance Methods (4) 

        // Prevent editing the text box.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Caret movement and Delete are swallowed so the box can only change at its end,
            // matching how OnKeyPress edits the SecureString.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    e.Handled = true;
                    break;
            }
        }

        // Do not pass characters to the TextBox.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Backspace drops the last secure character and still reaches the box, which removes
            // one mask character too. On empty input the SecureString is left alone.
            if (e.KeyChar == '\b')
            {
                if (SecureInput.Length > 0)
                {
                    SecureInput.RemoveAt(SecureInput.Length - 1);
                }
            }
            else if (e.KeyChar >= ' ')
            {
                // Printable characters are stored here and the box receives only the mask
                // character. Control characters other than backspace are not stored. For example,
                // typing "ab" then backspace leaves "a".
                SecureInput.AppendChar(e.KeyChar);
                e.KeyChar = PasswordChar;
            }
        }

        // Clear the SecureString when the user clicks the text box.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Both are emptied together because the caret can't be moved to realign them.
            SecureInput.Clear();
            Clear();
        }

        // Ignore paste requests.
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x302: // WM_PASTE
                    return;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #endregion Instance Methods 

        #region Public Properties (1) 

        public string ProtectedText
        {
            get
            {
                // Copy the text out of the SecureString.
                IntPtr Location = Marshal.SecureStringToBSTR(this.SecureInput);
                protectedText = Marshal.PtrToStringUni(Location);

                // Deallocate the unmanaged string as you would any IntPtr
                Marshal.ZeroFreeBSTR(Location);

                // Empty input yields an empty string rather than an encrypted empty value.
                if (string.IsNullOrEmpty(protectedText))
                { protectedText = string.Empty; }
                else
                {
                    var clearTextBytes = Encoding.UTF8.GetBytes(protectedText);
                    // With LocalMachine scope the result can be decrypted on this machine only, by
                    // any account on it.
                    var encryptedBytes = ProtectedData.Protect(clearTextBytes, null, DataProtectionScope.LocalMachine);
                    protectedText = Convert.ToBase64String(encryptedBytes);
                }

                return protectedText;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.Text = string.Empty;
                    SecureInput.Clear();
                }
                else
                {
                    // The value must be Base64 of data protected on this machine, or
                    // FromBase64String or Unprotect throws.
                    var protectedBytes = Convert.FromBase64String(value);
                    var clearTextBytes = ProtectedData.Unprotect(protectedBytes, null, DataProtectionScope.LocalMachine);
                    this.Text = Encoding.UTF8.GetString(clearTextBytes);
                    SecureInput.Clear();
                    // The SecureString is rebuilt one character per index of Text, so both hold
                    // the same length.
                    for (var i = 0; i < Text.Length; i++)
                        SecureInput.AppendChar(Text[i]);
                }
            }
        }

        #endregion Public Properties
    }
}
