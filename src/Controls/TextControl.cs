/*
 * A DevExpress TextEdit set up by one of two Init overloads. The first picks an integer mask or a
 * length-limited regex mask from two lengths; the second applies a caller-given numeric format as
 * the display, edit and mask string. Both store a DXErrorProvider and error text that the
 * TextChanged handler and Validation share. Both also wire focus colouring, a help tip, upper
 * casing, the disabled look and centring. UpdateMask later changes the mask string without
 * repeating Init, and Validation marks an empty field and then reports the provider's overall
 * state.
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
    [ToolboxItem(true)]
    public partial class TextControl : TextEdit
    {

        #region Region: Private Fields

        /// <summary>
        /// Starts empty and is replaced by Init. Validation puts this text on the provider for an
        /// empty field.
        /// </summary>
        private string _errorText = "";
        private DXErrorProvider errProvider;

        #endregion Region: Private Fields

        #region Property: errorText

        public string errorText
        {
            get { return _errorText; }
            set { _errorText = value; }
        }

        #endregion Property: errorText

        #region Constructor: TextControl

        /// <summary>
        /// The control has no provider until Init runs. Validation reads the provider's HasErrors,
        /// so Init must come first.
        /// </summary>
        public TextControl()
        {
            InitializeComponent();
            errorText = string.Empty;
        }

        #endregion Constructor: TextControl

        #region Region: Init

        /// <summary>
        /// _errProvider has no default, but passing null still works because a new provider is
        /// created. Example: Init(0, 0, ...) gives an integer-only field, and Init(1, 50, ...)
        /// gives one that accepts 1 to 50 characters.
        /// </summary>
        public void Init(int _StartLenght, int _EndLenght, string _ErrorText,
            DXErrorProvider _errProvider,
            bool UpperText = false, string _HelpText = "",
            bool _Focus = true, bool _Disabled = true, bool _PasswordChar = false,
            bool _Enabled = true,
            bool _TextCenter = false)
        {
            errProvider = _errProvider != null ? _errProvider : new DXErrorProvider();
            errorText = _ErrorText;

            Enabled = _Enabled;
            if (errProvider != null)
            {
                // Clears any earlier mark so the field starts unflagged.
                errProvider.SetError(this, "");
            }

            // Zero for both bounds switches to numeric input. A pair such as 0 and 8 still takes
            // the regex branch, giving ".{0,8}".
            if (_StartLenght == 0 && _EndLenght == 0)
            {
                Properties.DisplayFormat.FormatString = "d";
                Properties.DisplayFormat.FormatType = FormatType.Numeric;
                Properties.EditFormat.FormatString = "d";
                Properties.EditFormat.FormatType = FormatType.Numeric;
                Properties.Mask.AutoComplete = AutoCompleteType.Strong;
                Properties.Mask.EditMask = "d";
                Properties.Mask.IgnoreMaskBlank = false;
                Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                Properties.Mask.SaveLiteral = false;
                Properties.Mask.ShowPlaceHolders = false;
            }
            else
            {
                // Builds ".{min,max}", so the mask limits length but not which characters may be
                // typed.
                Properties.Mask.EditMask = ".{" + _StartLenght.ToString() + "," + _EndLenght.ToString() + "}";
                Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                Properties.Mask.ShowPlaceHolders = false;
            }

            // Each Init call adds another subscription, so calling Init twice runs these handlers
            // twice per event.
            TextChanged += new EventHandler(TextControl_TextChanged);

            if (_Focus)
            {
                GotFocus += new EventHandler(TextControl_GotFocus);
                LostFocus += new EventHandler(TextControl_LostFocus);
            }

            if (UpperText)
            {
                Properties.CharacterCasing = CharacterCasing.Upper;
            }

            // A null _HelpText throws here, because its Length is read.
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

            // Masks typed characters with '*'. Only this overload offers that option.
            if (_PasswordChar)
            {
                Properties.PasswordChar = '*';
            }
        }

        #endregion Region: Init

        #region Region: Init

        /// <summary>
        /// formatCustom serves at once as display format, edit format and numeric edit mask, so one
        /// string such as "n2" shapes all three. This overload takes no lengths and has no password
        /// option.
        /// </summary>
        public void Init(string formatCustom, string _ErrorText,
            DXErrorProvider _errProvider,
            bool UpperText = false, string _HelpText = "",
            bool _Focus = true, bool _Disabled = true,
            bool _Enabled = true,
            bool _TextCenter = false)
        {
            errProvider = _errProvider != null ? _errProvider : new DXErrorProvider();
            errorText = _ErrorText;

            Enabled = _Enabled;
            if (errProvider != null)
            {
                errProvider.SetError(this, "");
            }

            Properties.DisplayFormat.FormatString = formatCustom;
            Properties.DisplayFormat.FormatType = FormatType.Numeric;
            Properties.EditFormat.FormatString = formatCustom;
            Properties.EditFormat.FormatType = FormatType.Numeric;
            Properties.Mask.AutoComplete = AutoCompleteType.Strong;
            Properties.Mask.EditMask = formatCustom;
            Properties.Mask.IgnoreMaskBlank = false;
            Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            Properties.Mask.SaveLiteral = false;
            Properties.Mask.ShowPlaceHolders = false;

            // As in the other overload, every call subscribes the handlers again.
            TextChanged += new EventHandler(TextControl_TextChanged);

            if (_Focus)
            {
                GotFocus += new EventHandler(TextControl_GotFocus);
                LostFocus += new EventHandler(TextControl_LostFocus);
            }

            if (UpperText)
            {
                Properties.CharacterCasing = CharacterCasing.Upper;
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
        }

        #endregion Region: Init

        #region Region: UpdateMask

        /// <summary>
        /// Replaces only EditMask and leaves the mask type as Init set it, so the new string is
        /// read under that type. Example: UpdateMask(5, 5) sets ".{5,5}", exactly five characters
        /// under a regex mask.
        /// </summary>
        public void UpdateMask(int _StartLenght, int _EndLenght)
        {
            Properties.Mask.EditMask = ".{" + _StartLenght.ToString() + "," + _EndLenght.ToString() + "}";
        }

        #endregion Region: UpdateMask

        #region Region: Events

        private void TextControl_LostFocus(object sender, EventArgs e)
        {
            BackColor = Color.White;
        }

        private void TextControl_GotFocus(object sender, EventArgs e)
        {
            BackColor = _Program.ColorFocus;
        }

        /// <summary>
        /// Removes the mark once text appears. Clearing the field again leaves the provider
        /// untouched until Validation runs.
        /// </summary>
        private void TextControl_TextChanged(object sender, EventArgs e)
        {
            if (Text.Length != 0)
            {
                if (errProvider != null)
                {
                    errProvider.SetError(this, string.Empty);
                }
            }
        }

        #endregion Region: Events

        #region Region: Validation

        /// <summary>
        /// Sets the error for an empty field, then returns the inverse of the provider's HasErrors.
        /// An error held by any other control on the same provider therefore also makes this return
        /// false. This method clears no error itself.
        /// </summary>
        public bool Validation()
        {
            if (Text.Length == 0)
            {
                if (errProvider != null)
                {
                    errProvider.SetError(this, errorText);
                }
            }

            return !errProvider.HasErrors;
        }

        #endregion Region: Validation
    }
}
