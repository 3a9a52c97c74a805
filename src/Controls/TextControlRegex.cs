/*
 * A DevExpress TextEdit whose input is shaped by one of a fixed set of regular-expression masks,
 * chosen by a Regex.Type value that Init receives as an int. Init stores the DXErrorProvider and
 * error text, takes the mask from GetRegex, and wires focus colouring, a help tip, the disabled
 * look, centring and upper casing. Validation only checks for empty text and sets or clears the
 * error on each call. The mask, not Validation, governs the shape of what is typed.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel;

namespace SR300.Controls
{
    /// <summary>
    /// Inside SR300.Controls, the name Regex refers to this class, which holds only the Type enum.
    /// </summary>
    class Regex
    {

        /// <summary>
        /// Values start at 1 and match the cases in GetRegex. Init takes them cast to int.
        /// </summary>
        public enum Type
        {
            NIP = 1,
            Telefon = 2,
            KodPocztowy = 3,
            Pesel = 4,
            DO = 5,
            Regon = 6,
            Konto = 7
        }
    }

    [ToolboxItem(true)]
    public partial class TextControlRegex : TextEdit
    {

        /// <summary>
        /// The provider of this control's form, the one passed to its last Init.
        /// </summary>
        private DXErrorProvider errProvider;
        private string _errorText;
        public string errorText { get => _errorText; set => _errorText = value; }

        /// <summary>
        /// errorText starts empty; Init replaces it.
        /// </summary>
        public TextControlRegex()
        {
            InitializeComponent();
            errorText = "";
        }

        /// <summary>
        /// Callers pass (int)Regex.Type values. A number with no matching case yields an empty mask
        /// string. Unlike the other controls, this Init never sets Enabled.
        /// </summary>
        public void Init(int _Regex, string _ErrorText, DXErrorProvider _errProvider = null, string _HelpText = "",
            bool _Focus = true, bool _Disabled = true, bool _UpperText = false, bool _TextCenter = false)
        {
            errProvider = _errProvider != null ? _errProvider : new DXErrorProvider();
            errorText = _ErrorText;

            if (errProvider != null)
            {
                errProvider.SetError(this, "");
            }

            // A RegEx mask lets the editor accept only input that can still match the pattern.
            // Without placeholders, the user sees no template.
            Properties.Mask.EditMask = GetRegex(_Regex);
            Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            Properties.Mask.ShowPlaceHolders = false;

            if (_Focus)
            {
                GotFocus += new EventHandler(TextControl_GotFocus);
                LostFocus += new EventHandler(TextControl_LostFocus);
            }

            if (_HelpText.Length > 0)
            {
                SuperTip = new SuperToolTip();
                SuperTip.Items.Add(_HelpText);
            }

            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }

            if (_TextCenter)
            {
                Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            }

            if (_UpperText)
            {
                this.Properties.CharacterCasing = CharacterCasing.Upper;
            }
        }

        private void TextControl_LostFocus(object sender, EventArgs e)
        {
            BackColor = Color.White;
        }

        private void TextControl_GotFocus(object sender, EventArgs e)
        {
            BackColor = _Program.ColorFocus;
        }

        /// <summary>
        /// Fails only on empty text. No TextChanged handler is attached here, so a text that is
        /// no longer empty clears the error when Validation runs again.
        /// </summary>
        public bool Validation()
        {
            // Starts true and turns false only in the empty-text branch.
            bool _validation = true;

            if (Text.Length == 0)
            {
                if (errProvider != null)
                {
                    errProvider.SetError(this, errorText);
                }

                _validation = false;
            }
            else if (errProvider != null)
            {
                errProvider.SetError(this, string.Empty);
            }

            return _validation;
        }

        /// <summary>
        /// Maps a Regex.Type number to its pattern string. An unknown number falls to default and
        /// returns string.Empty. Example: 3 gives "\d\d-\d\d\d", which is two digits, a dash and
        /// three digits.
        /// </summary>
        private string GetRegex(int type)
        {
            string _reg = string.Empty;

            switch (type)
            {
                case (int)Regex.Type.NIP:
                    _reg = @"(\d\d\d-\d\d\d-\d\d-\d\d)|(\d\d\d-\d\d-\d\d-\d\d\d)";
                    break;

                case (int)Regex.Type.Telefon:
                    // Four alternatives: a short number with an optional bracketed prefix, two
                    // dash-separated digit groupings, or a plus followed by up to 30 digits.
                    _reg = @"((\(\d{2,3}\))?\d{1,3}-\d\d-\d\d)|(\d\d\d-\d\d-\d\d-\d\d)|(\d\d\d-\d\d\d-\d\d\d)|\+\d{0,30}";
                    break;

                case (int)Regex.Type.KodPocztowy:
                    _reg = @"\d\d-\d\d\d";
                    break;

                case (int)Regex.Type.Pesel:
                    _reg = @"\d{11}";
                    break;

                case (int)Regex.Type.DO:
                    // Any characters, up to 10 of them.
                    _reg = @".{0,10}";
                    break;

                case (int)Regex.Type.Regon:
                    // The second alternative covers the first, so any run of up to 14 digits
                    // matches.
                    _reg = @"(\d{0,9})|(\d{0,14})";
                    break;

                case (int)Regex.Type.Konto:
                    // Two digits, then six groups of four digits, separated by single spaces.
                    _reg = @"\d\d \d\d\d\d \d\d\d\d \d\d\d\d \d\d\d\d \d\d\d\d \d\d\d\d";
                    break;

                default:
                    break;
            }

            return _reg;
        }
    }
}
