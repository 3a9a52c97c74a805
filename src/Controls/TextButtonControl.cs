/*
 * A DevExpress ButtonEdit that a single Init call sets up with an input mask, focus colours, a
 * help tip, a disabled look and a side button, and links to a DXErrorProvider. Init should run
 * before use, because it stores the provider and error text that the TextChanged handler and
 * Validation later share. Validation marks an empty field with the stored error text and returns
 * false. Typing any text clears that mark through the TextChanged handler. The two length
 * arguments choose the mask: either a plain integer mask or a regular expression that limits
 * length.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel;

namespace SR300.Controls
{
    [ToolboxItem(true)]
    public partial class TextButtonControl : ButtonEdit
    {

        public enum ButtonIcon
        {
            Lupa = 1,
            Plus = 2
        }

        /// <summary>
        /// The provider of this control's form, the one passed to its last Init.
        /// </summary>
        private DXErrorProvider errProvider;

        private string _errorText;
        /// <summary>
        /// Message placed on the provider when Validation finds the field empty; Init overwrites
        /// it.
        /// </summary>
        public string errorText { get => _errorText; set => _errorText = value; }

        public TextButtonControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With a null _errProvider, a new DXErrorProvider is created that is separate from any
        /// provider the form holds. Example: Init(3, 10, ...) gives the mask ".{3,10}".
        /// </summary>
        public void Init(int _StartLenght, int _EndLenght, string _ErrorText, DXErrorProvider _errProvider = null, bool _UpperText = false, string _HelpText = "", bool _Focus = true, bool _Disabled = true, bool _Enabled = true, ButtonIcon _ButtonIcon = ButtonIcon.Lupa, string ToolTipText = "", bool _TextCenter = false, bool _AddButton = true)
        {
            errProvider = _errProvider != null ? _errProvider : new DXErrorProvider();
            errorText = _ErrorText;
            Enabled = _Enabled;


            if (errProvider != null)
            {
                // Clears any error left from earlier use so the field starts unmarked.
                errProvider.SetError(this, "");
            }

            // Both lengths zero selects the numeric branch. Any other pair, such as 0 and 5,
            // builds the regex mask ".{0,5}".
            if (_StartLenght == 0 && _EndLenght == 0)
            {
                // "d" limits display, editing and the mask to integer digits, with strong
                // autocomplete and no placeholders.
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
                // Example: 2 and 40 give ".{2,40}", which lets the user type between 2 and 40
                // characters of any kind.
                Properties.Mask.EditMask = ".{" + _StartLenght.ToString() + "," + _EndLenght.ToString() + "}";
                Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                Properties.Mask.ShowPlaceHolders = false;
            }

            // Each Init call subscribes again, so the handler runs once per Init call on every
            // text change.
            TextChanged += new EventHandler(TextButtonControl_TextChanged);

            // With _Focus false, the back colour never changes on focus.
            if (_Focus)
            {
                GotFocus += new EventHandler(TextButtonControl_GotFocus);
                LostFocus += new EventHandler(TextButtonControl_LostFocus);
            }

            if (_UpperText)
            {
                Properties.CharacterCasing = CharacterCasing.Upper;
            }

            // A null _HelpText throws here, since its Length is read.
            if (_HelpText.Length > 0)
            {
                SuperTip = new SuperToolTip();
                SuperTip.Items.Add(_HelpText);
            }

            // Shows a disabled control as black on white instead of the greyed look.
            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }

            if (_TextCenter)
            {
                Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            }

            // The appearance and tooltip built here belong to the single button added below. The
            // tooltip's title is ToolTipText, which is empty by default.
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();

            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();

            toolTipTitleItem1.Text = ToolTipText;
            superToolTip1.Items.Add(toolTipTitleItem1);

            if (_AddButton)
            {
                // Clearing first replaces whatever buttons the editor had, so the control ends
                // with one glyph button.
                Properties.Buttons.Clear();
                Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, superToolTip1, true) });
            }
        }

        private void TextButtonControl_LostFocus(object sender, EventArgs e)
        {
            BackColor = Color.White;
        }

        private void TextButtonControl_GotFocus(object sender, EventArgs e)
        {
            // Paints the focus colour taken from _Program. LostFocus restores white, not the
            // colour the control had before focus.
            BackColor = _Program.ColorFocus;
        }

        /// <summary>
        /// Clears the error as soon as any text is present. Emptying the field again does not set
        /// the error; only Validation does that.
        /// </summary>
        private void TextButtonControl_TextChanged(object sender, EventArgs e)
        {
            if (Text.Length != 0)
            {
                if (errProvider != null)
                {
                    errProvider.SetError(this, string.Empty);
                }
            }
        }

        /// <summary>
        /// Returns false only for empty text, after marking the control with errorText. Non-empty
        /// text returns true without touching the provider.
        /// </summary>
        public bool Validation()
        {
            bool _validation = true;

            if (Text.Length == 0)
            {
                if (errProvider != null)
                {
                    errProvider.SetError(this, errorText);
                }

                _validation = false;
            }

            return _validation;
        }

        /// <summary>
        /// Registers the control with the container, which then disposes it together with its other
        /// components.
        /// </summary>
        public TextButtonControl(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
    }
}
