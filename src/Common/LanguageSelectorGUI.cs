/*
 * Fills a toolbar drop-down button with one item per entry of the inherited LanguageList and shows
 * the current culture's flag on the button. ButtonSetMenu must run first: it stores the button and
 * the callback that ButtonSetFlag and the click handler use later. Flag images are loaded lazily
 * and kept on each entry, and picking an item updates the button before the callback runs.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace Common
{
  public class LanguageSelectorGui : LanguageSelector
  {
    #region <<<<< Delegate >>>>>
    public delegate void LanguageSelected(LanguageEntry parLanguageEntry);
    #endregion

    #region <<<<< Variablen >>>>>
    private ToolStripDropDownButton parentButton = null;
    public LanguageSelectorGui.LanguageSelected delegateLanguageSelected = null;
    #endregion

    #region <<<<< ----- >>>>>
    public LanguageSelectorGui(): base()
    {
    }
    #endregion

    #region <<<<< Supporting function >>>>>
    /// <summary>
    /// Loads the flag only while the entry has none and stores it on the entry, so each resource is
    /// loaded once; an entry with no FlagImageId gives null.
    /// </summary>
    private Image GetFlag(LanguageEntry parEntry)
    {
      Image vRetValue = null;

      try
      {
        if (parEntry.Flag == null)
        {
          if (parEntry.FlagImageId != null && parEntry.FlagImageId.Length > 0)
          {
            parEntry.Flag = Resource.GetBitmap(parEntry.FlagImageId, "LibrarySyrovio");
          }
        }

        vRetValue = parEntry.Flag as Image;
      }
      catch
      {
      }

      return vRetValue;
    }

    /// <summary>
    /// Compares cultures ignoring case; with no match, both CurrentLanguage and the button image
    /// stay unchanged, and nothing happens before a button is set.
    /// </summary>
    private void ButtonSetFlag(string parCurrentLanguage)
    {
      try
      {
        if (this.parentButton != null)
        {
          foreach (KeyValuePair<String, LanguageEntry> entry in this.LanguageList)
            if (string.Compare(entry.Value.Culture, parCurrentLanguage, true) == 0)
            {
              this.CurrentLanguage = parCurrentLanguage;
              this.parentButton.Image = this.GetFlag(entry.Value);
              break;
            }
        }
      }
      catch
      {
      }
    }
    #endregion

    #region <<<<< API >>>>>
    public void ButtonSetMenu(ToolStripDropDownButton parParentButton, string parCurrentLanguage, LanguageSelectorGui.LanguageSelected parDelegate)
    {
      try
      {
        ToolStripMenuItem menuItem = null;

        if (parParentButton != null)
        {
          this.parentButton = parParentButton;
          this.delegateLanguageSelected = parDelegate;
          this.parentButton.ToolTipText = Resource.GetString("IDS_Language");
          ButtonSetFlag(parCurrentLanguage);

          // Clearing first means a repeated call rebuilds the list instead of appending
          // duplicates.
          this.parentButton.DropDownItems.Clear();
          foreach (KeyValuePair<String, LanguageEntry> entry in this.LanguageList)
          {
            menuItem = new ToolStripMenuItem();
            menuItem.Text = entry.Value.Name;
            menuItem.Tag = entry.Value;
            menuItem.ToolTipText = entry.Value.Name;
            menuItem.Image = GetFlag(entry.Value);
            menuItem.Click += new EventHandler(LanguageEntry_Click);

            this.parentButton.DropDownItems.Add(menuItem);
          }
        }
      }
      catch
      {
      }
    }
    #endregion

    #region <<<<< ClickHandler >>>>>
    /// <summary>
    /// The button's flag and CurrentLanguage change before the delegate is called.
    /// </summary>
    private void LanguageEntry_Click(object sender, EventArgs e)
    {
      try
      {
        LanguageEntry languageEntry = null;
        ToolStripMenuItem mi = sender as ToolStripMenuItem;

        if (mi != null)
        {
          languageEntry = mi.Tag as LanguageEntry;

          if (languageEntry != null)
          {
            this.ButtonSetFlag(languageEntry.Culture);

            if (this.delegateLanguageSelected != null)
            {
              this.delegateLanguageSelected(languageEntry);
            }
          }
        }
      }
      catch
      {
      }
    }
    #endregion
  }
}
