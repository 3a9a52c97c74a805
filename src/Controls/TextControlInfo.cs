/*
 * A DevExpress MemoEdit that checks its text against a maximum length instead of a mask. Init
 * stores the DXErrorProvider, the error text and the limit. The TextChanged handler then sets or
 * clears the error on every change, and Validation repeats the length check on demand. Focus
 * colouring, a help tip, upper casing and the disabled look are wired as in the other controls.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel;

namespace SR300.Controls
{
    [ToolboxItem(true)]
    public partial class TextControlInfo : MemoEdit
    {

        /// <summary>
        /// The provider of this control's form, the one passed to its last Init.
        /// </summary>
        private DXErrorProvider errProvider;
        /// <summary>
        /// Maximum allowed length. It stays zero after construction until Init sets it.
        /// </summary>
        private int _TextLenght;
        private string _errorText;
        public int TextLenght { get => _TextLenght; set => _TextLenght = value; }

        public string errorText { get => _errorText; set => _errorText = value; }

        #region Constructor: TextControlInfo

        public TextControlInfo()
        {
            InitializeComponent();
        }

        #endregion Constructor: TextControlInfo

        #region Region: Init

        /// <summary>
        /// An empty field passes here; only text longer than _Lenght is an error. Example: _Lenght
        /// 200 accepts 0 to 200 characters and flags 201.
        /// </summary>
        public void Init(int _Lenght, string _ErrorText, DXErrorProvider _errProvider = null,
            bool UpperText = false, string HelpText = "",
            bool Focus = true, bool _Disabled = true,
            bool _Enabled = true)
        {
            errProvider = _errProvider != null ? _errProvider : new DXErrorProvider();
            errorText = _ErrorText;

            Enabled = _Enabled;

            // Must be set before the handler below can fire, because the handler compares against
            // it.
            TextLenght = _Lenght;

            if (errProvider != null)
            {
                errProvider.SetError(this, "");
            }

            // Subscribed again on each Init call.
            TextChanged += new EventHandler(TextControl_TextChanged);

            if (Focus)
            {
                GotFocus += new EventHandler(TextControl_GotFocus);
                LostFocus += new EventHandler(TextControl_LostFocus);
            }

            if (UpperText)
            {
                Properties.CharacterCasing = CharacterCasing.Upper;
            }

            // HelpText must not be null, since its Length is read.
            if (HelpText.Length > 0)
            {
                SuperTip = new SuperToolTip();
                SuperTip.Items.Add(HelpText);
            }

            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }

        }

        #endregion Region: Init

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
        /// Keeps the mark in step with the length on every change. With a limit of 200, 201
        /// characters set errorText and deleting one clears it. errProvider is set because only
        /// Init attaches this handler.
        /// </summary>
        private void TextControl_TextChanged(object sender, EventArgs e)
        {

            if (Text.Length > TextLenght)
            {
                errProvider.SetError(this, errorText);
            }
            else
            {
                errProvider.SetError(this, string.Empty);
            }
        }

        #endregion Region: Events

        #region Region: Validation

        /// <summary>
        /// Returns false only when the text exceeds TextLenght. Text within the limit returns true
        /// without clearing any mark.
        /// </summary>
        public bool Validation()
        {
            bool _validation = true;

            if (Text.Length > TextLenght)
            {
                if (errProvider != null)
                {
                    errProvider.SetError(this, errorText);
                }

                _validation = false;
            }

            return _validation;
        }

        #endregion Region: Validation
    }
}
