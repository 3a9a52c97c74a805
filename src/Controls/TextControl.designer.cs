using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel;

namespace SR300.Controls
{
    partial class TextControl
    {

        #region Region: Private Fields

        private System.ComponentModel.IContainer components = null;

        #endregion Region: Private Fields
        #region Constructor: TextControl
        public TextControl(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion Constructor: TextControl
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

    }
}
