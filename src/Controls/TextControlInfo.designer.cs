using System.ComponentModel;

namespace SR300.Controls
{
    partial class TextControlInfo
    {

        private System.ComponentModel.IContainer components = null;

        public TextControlInfo(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
