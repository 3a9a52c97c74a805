/*
 * Wraps the DevExpress XtraMessageBox in static helpers so that every dialog carries the program
 * name from _Program.NAZWA_PROGRAMU as its caption. The error, warning and information variants
 * differ only in their icon. The confirmation helpers turn a Yes/No answer into a bool.
 */
using DevExpress.XtraEditors;
using SR300.Properties;
using System;
using System.Windows.Forms;

namespace SR300.Functions
{
	internal class _Message
	{
		public static void Error(Exception error)
		{
			// Exception.ToString gives the type, message and stack trace, so the user sees the
			// full trace and not just the message.
			XtraMessageBox.Show(error.ToString(), _Program.NAZWA_PROGRAMU, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		public static void Error(string error)
		{
            XtraMessageBox.Show(error.ToString(), _Program.NAZWA_PROGRAMU, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void Warning(string error)
        {
            XtraMessageBox.Show(error, _Program.NAZWA_PROGRAMU, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void Information(string information)
        {
            XtraMessageBox.Show(information, _Program.NAZWA_PROGRAMU, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void Show(string text)
        {
            XtraMessageBox.Show(text, _Program.NAZWA_PROGRAMU, MessageBoxButtons.OK);
        }

        public static void Show(int value)
        {
            XtraMessageBox.Show(value.ToString(), _Program.NAZWA_PROGRAMU, MessageBoxButtons.OK);
        }

        public static bool Question(string text)
        {
            bool result = false;
			// Any answer other than Yes leaves result false, so callers proceed only on an
			// explicit Yes.
			if (XtraMessageBox.Show(text.ToString(), _Program.NAZWA_PROGRAMU, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				result = true;
			}
            return result;
        }

        public static bool CloseForm()
        {
            bool result = false;
			// The prompt text comes from the translations resources, so it follows the localized
			// strings rather than a caller argument.
			if (XtraMessageBox.Show(translations.ARE_YOU_SURE_TO_CLOSE, _Program.NAZWA_PROGRAMU, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				result = true;
			}
            return result;
		}
        public static bool Remove(string text = "")
        {
            bool result = false;
            // text fills the {0} slot of the translated template: empty text gives "?", otherwise
            // a leading space is added, e.g. Remove("row 3") passes " row 3".
            if (XtraMessageBox.Show(string.Format(translations.ARE_YOU_SURE_TO_DELETE0, ((text.Length > 0) ? " " + text : "?")), _Program.NAZWA_PROGRAMU, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                result = true;
            }
            return result;
        }
    }
}
