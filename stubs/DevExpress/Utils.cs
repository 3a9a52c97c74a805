// Stand-in for DevExpress (not served by any registry here): DevExpress.Utils, Data, LookAndFeel,
// Utils.Menu, XtraLayout and XtraSplashScreen, with only the members the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum DefaultBoolean { True, False, Default }
    public enum ToolTipType { Default, Standard, SuperTip }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class TextOptions { public HorzAlignment HAlignment { get; set; } }
    public class AppearanceOptions { public bool UseTextOptions { get; set; } }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class ToolTipItem { public string Text { get; set; } = ""; }
    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipItemCollection : List<ToolTipItem>
    {
        public void Add(string text) { Add(new ToolTipItem { Text = text }); }
    }

    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            Items.Add(args.Title);
            Items.Add(args.Contents);
        }

        public override string ToString()
        {
            return string.Join("\n", Items.ConvertAll(i => i.Text).FindAll(t => !string.IsNullOrEmpty(t)));
        }
    }

    public class ToolTipControlInfo
    {
        public object Object { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks its handlers for the tip of a point and shows it in a Windows Forms ToolTip.</summary>
    public class ToolTipController
    {
        private readonly ToolTip toolTip = new ToolTip();
        private object lastObject;
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public void Query(Control control, Point position)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info == null) { toolTip.SetToolTip(control, null); lastObject = null; return; }
            if (Equals(args.Info.Object, lastObject)) return;
            lastObject = args.Info.Object;
            toolTip.SetToolTip(control, args.Info.SuperTip?.ToString());
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ImageCollection
    {
        public List<Image> Images { get; } = new List<Image>();
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption, EventHandler click = null) { Caption = caption; if (click != null) Click += click; }
        public string Caption { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public event EventHandler Click;
        public void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class DXPopupMenu
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>Holds the look-and-feel choice; Windows Forms draws with its own theme.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        /// <summary>
        /// These properties are only stored here, so no control's look changes in this stub,
        /// whereas in DevExpress the default look and feel repaints every control that uses it.
        /// </summary>
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public string SkinName { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    internal class LayoutNamespace { }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>A small wait window with a description, shown over the parent form.</summary>
    public class SplashScreenManager
    {
        private readonly Form parent;
        private Form waitForm;
        private Label description;

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            // splashFormType, useFadeIn and useFadeOut are ignored, so this stub always builds a
            // plain form with a label, whereas DevExpress shows a form of the given type and fades
            // it as asked.
            parent = parentForm;
        }

        public bool IsSplashFormVisible { get { return waitForm != null && waitForm.Visible; } }

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            // The wait form is created and shown on the calling thread here, while DevExpress runs
            // it on a separate thread, so it keeps drawing while the caller's thread is busy.
            waitForm = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ControlBox = false, ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent, Size = new Size(320, 90), Text = "" };
            description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            waitForm.Controls.Add(description);
            if (parent != null)
            {
                waitForm.StartPosition = FormStartPosition.Manual;
                waitForm.Location = new Point(parent.Left + (parent.Width - waitForm.Width) / 2, parent.Top + (parent.Height - waitForm.Height) / 2);
                waitForm.Show(parent);
            }
            else waitForm.Show();
        }

        public void SetWaitFormDescription(string text)
        {
            if (description != null) description.Text = text;
        }

        public void CloseWaitForm()
        {
            if (waitForm == null) return;
            waitForm.Close();
            waitForm.Dispose();
            waitForm = null;
            description = null;
        }
    }
}
