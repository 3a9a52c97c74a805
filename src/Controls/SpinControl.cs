/*
 * A DevExpress SpinEdit that the caller sets up after construction with Init for whole numbers or
 * InitProcent for percentages. Each call clears the error shown on the control, sets the starting
 * value, formats, mask and limits, and can add a help tooltip and focus handlers that tint the
 * background. The errProvider field links the init methods to SpinControl_TextChanged, which
 * clears the error once the control has text. Both constructors create the components container
 * that Dispose releases.
 */
#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.Utils;
#endregion

namespace SR300.Controls
{
    [ToolboxItem(true)]
    public class SpinControl : SpinEdit
    {
        #region Locals



        /// <summary>
        /// Null until Init or InitProcent runs, so SpinControl_TextChanged checks it before use.
        /// </summary>
        DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errProvider;

        private string _errorText;
        #endregion
        public string errorText
        {
            get
            {
                return _errorText;
            }
            set
            {
                _errorText = value;
            }
        }


        public SpinControl()
        {
            InitializeComponent();
        }

        public void Init(string _ErrorText = "", DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _errProvider = null, string HelpText = "", bool Focus = true, bool Disabled = true, bool RightToLeft = true, int Value = 0, int MaxValue = 9999, int MinValue = 0,string _Format="")
        {

            // Each SpinControl keeps the provider of its own last Init or InitProcent call.
            // Without a provider argument a new one is created.
            errProvider = _errProvider != null ? _errProvider : new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();

            errorText = _ErrorText;
            if (errProvider != null)
            {
                // Clears any error message left on this control from earlier use.
                errProvider.SetError(this, "");
            }
            // Value is wrapped as a decimal, so the default 0 becomes 0m.
            EditValue = new decimal(Value);
            Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The "d" mask takes whole numbers only; a non-empty _Format below replaces it.
            Properties.Mask.EditMask = "d";


            // Caps the characters typed at 6, apart from the MaxValue limit.
            Properties.MaxLength = 6;
            Properties.MaxValue = MaxValue;
            Properties.MinValue = MinValue;
            // False leaves the current direction as it is rather than setting it to No.
            if (RightToLeft)
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;


            // Focus colouring is opt-in; without it BackColor stays as set elsewhere.
            if (Focus)
            {
                GotFocus += new EventHandler(SpinControl_GotFocus);
                LostFocus += new EventHandler(SpinControl_LostFocus);
            }
            // An empty HelpText leaves any existing SuperTip in place.
            if (HelpText.Length > 0)
            {
                SuperTip = new DevExpress.Utils.SuperToolTip();
                SuperTip.Items.Add(HelpText);
            }


            if (Disabled)
            {
                // These colours apply only while the control is disabled, showing its value as
                // black text on white.
                Properties.AppearanceDisabled.BackColor = System.Drawing.Color.White;
                Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            }

            // A format such as "n2" becomes the display format, the edit format and a numeric
            // mask, overriding the "d" mask set above.
            if (_Format != "")
            {
                Properties.DisplayFormat.FormatString = _Format;
                Properties.DisplayFormat.FormatType = FormatType.Numeric;
                Properties.EditFormat.FormatString = _Format;
                Properties.EditFormat.FormatType = FormatType.Numeric;
                Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Strong;
                Properties.Mask.EditMask = _Format;
                Properties.Mask.IgnoreMaskBlank = false;
                Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                Properties.Mask.SaveLiteral = false;
                Properties.Mask.ShowPlaceHolders = false;
            }

        }
        /// <summary>
        /// The value is a fraction shown with "p0", so the starting 1m reads as 100% and MaxValue 5
        /// is 500%. MinValue is not set here and keeps its earlier value, and right-to-left is set
        /// with no option to skip it.
        /// </summary>
        public void InitProcent(string _ErrorText = "", DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _errProvider = null, string HelpText = "", bool Focus = true, bool Disabled = true)
        {

            errProvider = _errProvider != null ? _errProvider : new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();

            errorText = _ErrorText;
            if (errProvider != null)
            {
                errProvider.SetError(this, "");
            }
            EditValue = 1m;
            Properties.DisplayFormat.FormatString = "p0";
            Properties.DisplayFormat.FormatType = FormatType.Numeric;
            Properties.EditFormat.FormatString = "p0";
            Properties.EditFormat.FormatType = FormatType.Numeric;
            // Under "p0" one step is one percent: 0.25, shown as 25%, goes up to 0.26, shown as
            // 26%.
            Properties.Increment = 0.01m;
            Properties.Mask.EditMask = "p0";

            // MaxLength limits the characters typed, separately from MaxValue. It fits the edit
            // text of the largest value, "500%" as the current culture writes it.
            Properties.MaxLength = 5m.ToString("p0").Length;
            Properties.MaxValue = 5;
            RightToLeft = RightToLeft.Yes;


            if (Focus)
            {
                GotFocus += new EventHandler(SpinControl_GotFocus);
                LostFocus += new EventHandler(SpinControl_LostFocus);
            }
            if (HelpText.Length > 0)
            {
                SuperTip = new DevExpress.Utils.SuperToolTip();
                SuperTip.Items.Add(HelpText);
            }


            if (Disabled)
            {
                Properties.AppearanceDisabled.BackColor = System.Drawing.Color.White;
                Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            }

        }

        void SpinControl_LostFocus(object sender, EventArgs e)
        {
            // Resets to white, not to whatever BackColor was before focus.
            BackColor = Color.White;
        }

        void SpinControl_GotFocus(object sender, EventArgs e)
        {
            // The highlight colour comes from _Program.ColorFocus.
            BackColor = _Program.ColorFocus;
        }

        private void SpinControl_TextChanged(object sender, EventArgs e)
        {
            // While the text is empty, an error set elsewhere stays shown.
            if (Text.Length != 0)
            {
                if (errProvider != null)
                {
                    errProvider.SetError(this, string.Empty);
                }
            }
        }

        public bool Validation()
        {

            return true;
        }


        /// <summary>
        /// Adding the control to the container lets the container dispose it with its other
        /// components.
        /// </summary>
        public SpinControl(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Releases the components container from InitializeComponent, then the base editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


    }




}
