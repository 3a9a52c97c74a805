/*
 * Wraps a date editor so that its edited value is kept in the Date property, with 1900-01-01
 * standing for "no date". Init must be called after construction: it sets the error provider,
 * display and edit formats, tooltip and focus colouring, and attaches the EditValueChanged handler
 * that keeps Date in step with the editor. Validation then flags the control through the error
 * provider when Date is still the empty sentinel.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SR300.Controls
{
    [ToolboxItem(true)]
    public class DateControl : DateEdit
    {
        public string errorText { get; set; }
        private DXErrorProvider errProvider;
        public DateTime Date { get; set; }
        /// <summary>
        /// Sentinel for "no date". The change handler and Validation compare against it rather than
        /// against null.
        /// </summary>
        private DateTime DateEmpty = Convert.ToDateTime("1900-01-01");
        public string GetText { get { return this.Text; } }

        public DateControl()
        {
            InitializeComponent();
        }

        public void Init(string _ErrorText = "",
            DXErrorProvider _errProvider = null,
            string HelpText = "",
            bool Focus = true,
            bool _Disabled = true,
            string _DisplayFormat = "d MMMM yyyy",
            string _FormatString = "d MMMM yyyy",
            string _EditMask = "d MMMM yyyy",
            bool _DataTimeNow = true)
        {
            this.errorText = _ErrorText;
            // Each DateControl keeps the provider its own Init passed in or created.
            errProvider = _errProvider ?? new DXErrorProvider();
            // Clears any error already shown for this control so a re-initialised control starts
            // without a warning.
            if (errProvider != null) errProvider.SetError(this, "");

            Properties.NullText = "";
            EditValueChanged += new EventHandler(DateControl_EditValueChanged);
            // Starts either at the current time or at the program's empty date, depending on
            // _DataTimeNow.
            this.EditValue = (_DataTimeNow) ? DateTime.Now : _Program.DateEmpty;
            Properties.DisplayFormat.FormatString = _DisplayFormat;
            Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

            Properties.EditFormat.FormatString = _FormatString;
            Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

            Properties.Mask.EditMask = _EditMask;

            // Focus colouring is only wired when requested. Without it the background stays
            // whatever it was.
            if (Focus)
            {
                GotFocus += new EventHandler(DateControl_GotFocus);
                LostFocus += new EventHandler(DateControl_LostFocus);
            }

            SuperTip = new DevExpress.Utils.SuperToolTip();
            SuperTip.Items.Add(HelpText);
            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Recomputes Date on every edit and clears the previous error first, so a corrected value
        /// removes the warning until Validation runs again.
        /// </summary>
        void DateControl_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (errProvider != null) errProvider.SetError(this, "");
                // For example, a value of 1900-01-01 blanks the text and sets Date to the
                // sentinel, while 5 March 2024 is copied into Date.
                if ((DateTime)this.EditValue == DateEmpty)
                {
                    this.Text = String.Empty;
                    Date = DateEmpty;
                }
                else
                {
                    Date = Convert.ToDateTime(this.EditValue);
                }
            }
            catch (Exception)
            {
                // A null or non-DateTime EditValue makes the cast throw, so Date falls back to the
                // sentinel.
                Date = DateEmpty;
            }
        }

        void DateControl_LostFocus(object sender, EventArgs e)
        {
            BackColor = Color.White;
        }

        void DateControl_GotFocus(object sender, EventArgs e)
        {
            BackColor = _Program.ColorFocus;
        }

        public bool Validation()
        {
            if (Date == DateEmpty && errProvider != null)
            {
                errProvider.SetError(this, errorText);
            }
            // The result reflects the provider's HasErrors, so errors set on other controls
            // sharing a passed-in provider also make this false.
            return !errProvider.HasErrors;
        }

        /// <summary>
        /// Registers with the container so the control is disposed together with it.
        /// </summary>
        public DateControl(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
