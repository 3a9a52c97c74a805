/*
 * A DevExpress TimeEdit that Init sets to today at midnight, masks with a time pattern (HH:mm by
 * default) and can make step by quarter hours on spin. Init stores the DXErrorProvider that
 * Validation reads. The control never sets an error on that provider itself. Focus colouring, a
 * help tip and the disabled look are wired as in the other controls.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;

namespace SR300.Controls
{
    /// <summary>
    /// This class is not partial and has one constructor, so the control is always created with a
    /// container.
    /// </summary>
    [ToolboxItem(true)]
    public class TimeControl : TimeEdit
    {
        #region Region: Private Fields

        /// <summary>
        /// The provider of this control's form, the one passed to its last Init.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errProvider;

        /// <summary>
        /// Backing field for Date. It is independent of EditValue, so setting one does not change
        /// the other.
        /// </summary>
        private DateTime _Date;

        private System.ComponentModel.IContainer components = null;

        #endregion Region: Private Fields
        #region Constructor: TimeControl
        public TimeControl(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion Constructor: TimeControl
        #region Method: Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Method: Dispose
        #region Method: InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion Method: InitializeComponent

        #region Property: Date

        /// <summary>
        /// A plain stored value that nothing else in this class reads or writes.
        /// </summary>
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        #endregion Property: Date

        #region Property: GetText

        /// <summary>
        /// Read-only view of the editor's Text, for example "09:30" under the default mask.
        /// </summary>
        public string GetText
        {
            get { return this.Text; }
        }

        #endregion Property: GetText

        #region Property: DateEmpty

        /// <summary>
        /// The same instant as default(DateTime).
        /// </summary>
        DateTime DateEmpty = Convert.ToDateTime("0001-01-01");

        #endregion Property: DateEmpty

        #region Region: Init

        /// <summary>
        /// Every argument is optional, so Init() alone gives an HH:mm field with its own new
        /// provider.
        /// </summary>
        public void Init(string _ErrorText = "",
            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _errProvider = null, string HelpText = "",
            bool Focus = true, bool _Disabled = true, string _EditMask = "HH:mm",
            bool _MinutesIncrement15 = false)
        {
            errProvider = _errProvider != null ? _errProvider : new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();

            if (errProvider != null)
            {
                errProvider.SetError(this, "");
            }

            // Empty NullText shows a blank field, not a placeholder, when the value is null.
            Properties.NullText = "";

            // Keeps only the date part of now, so the time starts at 00:00.
            EditValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 00, 00, 000);

            Properties.Mask.EditMask = _EditMask;

            if (Focus)
            {
                GotFocus += new EventHandler(TimeControl_GotFocus);
                LostFocus += new EventHandler(TimeControl_LostFocus);
            }
            // The tip is created even when HelpText is empty, in which case it holds an empty
            // item.
            SuperTip = new SuperToolTip();
            SuperTip.Items.Add(HelpText);

            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }

            // Only with this flag does the Spin handler replace the editor's own stepping.
            if (_MinutesIncrement15)
            {
                Spin += TimeControl_Spin;
            }

        }

        /// <summary>
        /// Moves the time by 15 minutes and marks the event handled so the default spin does not
        /// also apply. Example: 09:50 spun up gives 10:05. 00:05 spun down gives 23:50 of the
        /// previous day, since DateTime arithmetic crosses midnight. Offset 3 with length 2 selects
        /// "mm" in "HH:mm".
        /// </summary>
        private void TimeControl_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            var timeEdit = sender as TimeEdit;
            timeEdit.Time = timeEdit.Time.AddMinutes(e.IsSpinUp ? 15 : -15);
            SelectionStart = 3;
            SelectionLength = 2;
            e.Handled = true;
        }

        #endregion Region: Init

        #region Region: Events

        private void TimeControl_LostFocus(object sender, EventArgs e)
        {
            BackColor = Color.White;
        }

        private void TimeControl_GotFocus(object sender, EventArgs e)
        {
            BackColor = _Program.ColorFocus;
        }

        #endregion Region: Events

        #region Region: Validation

        /// <summary>
        /// Reports only errors already held by the form's provider; this control sets no error
        /// itself.
        /// </summary>
        public bool Validation()
        {
            // Throws if Init has not run, because errProvider is only set there.
            return !errProvider.HasErrors;
        }

        #endregion Region: Validation
    }
}
