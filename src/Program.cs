/*
 * Starts the application by applying a DevExpress skin, settling on a UI language and running
 * MainForm. The language comes from the saved Lang setting. When that setting is empty, it is
 * picked from the current culture and the executable folder's subdirectories, then saved so later
 * starts skip the search.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace SR300
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      UserLookAndFeel.Default.UseWindowsXPTheme = false;
      UserLookAndFeel.Default.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
      UserLookAndFeel.Default.SkinName = "Office 2013 Light Gray";

      String lang = SR300.Properties.Settings.Default.Lang;
      if (String.IsNullOrEmpty(lang))
      {
        // Try the full tag first: a current culture of pl-PL matches only a subdirectory named
        // exactly pl-PL.
        String sCulture = CultureInfo.CurrentCulture.IetfLanguageTag;
        System.IO.FileInfo fie = new System.IO.FileInfo(Application.ExecutablePath);
        System.IO.DirectoryInfo[] direc = fie.Directory.GetDirectories();
        foreach (System.IO.DirectoryInfo di in direc)
          if (di.Name == sCulture)
          {
            lang = sCulture;
            break;
          }
        if (String.IsNullOrEmpty(lang))
        {
          String sTwoLetterISO = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
          // Polish is accepted by its two-letter code without any folder check; other languages
          // need a matching subdirectory.
          if (sTwoLetterISO == "pl")
            lang = sTwoLetterISO;
          else 
            foreach (System.IO.DirectoryInfo di in direc)
              if (di.Name == sTwoLetterISO)
              {
                lang = sTwoLetterISO;
                break;
              }
        }
        if (String.IsNullOrEmpty(lang))
          lang = "en";
        SR300.Properties.Settings.Default.Lang = lang;
        SR300.Properties.Settings.Default.Save();
      }
      // CreateSpecificCulture turns a neutral name such as "en" into a specific culture, so number
      // and date formatting has a region.
      var culture = CultureInfo.CreateSpecificCulture(lang);
      Thread.CurrentThread.CurrentUICulture = culture;
      Thread.CurrentThread.CurrentCulture = culture;
      // The defaults apply to threads started later, not only the current thread.
      CultureInfo.DefaultThreadCurrentCulture = culture;
      CultureInfo.DefaultThreadCurrentUICulture = culture;

      Application.Run(new MainForm());
    }
  }
}
