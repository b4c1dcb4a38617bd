/*
 * Implements a borderless settings screen for the language, date format, hour format and auto-hide
 * menu options. On construction it lays the controls out from DesignInfo metrics, applies
 * localized texts, then loads the current values: the hide-menu flag through DeviceManager and the
 * other three through SettingManager rows keyed by DataAccess.GUIKeys. Every control's change
 * handler raises m_changeItem, and LoadSetting clears it as its last step, so events fired while
 * the controls are being filled do not count as edits. Save writes only when that flag is set, and
 * when the saved language changes the culture it swaps the resource manager and thread cultures
 * and reloads texts and values in place. Back closes the form without saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Data;
using HDVC.Forms.Common;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// System setting GUI
    /// </summary>
    public partial class SettingGUI : Form
    {
        /// <summary>
        /// Dirty flag. Every combo and radio change handler sets it, and it is cleared at the end
        /// of LoadSetting and after a save that returns 0. buttonSave_Click reads it to skip
        /// writing when nothing changed.
        /// </summary>
        private bool m_changeItem;
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingGUI()
        {
            // Builds a "namespace/type/method" tag for the log. For the constructor the reflected
            // name is .ctor, so the tag is HDVC.Forms.Setting/SettingGUI/.ctor. The same pattern
            // recurs in the methods below.
            string logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            // Order matters: the controls must exist before layout, texts and values are applied.
            // LoadSetting runs last so that its final reset of m_changeItem discards the change
            // events raised while the controls are filled.
            GUIEventLogger.Info(logMessage + " Info");
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            SetupMainLayout();
            //Load label text and item text from localization resources
            LoadLocalizeString();
            //Load setting
            LoadSetting(LoadSettingMode.lsmNormal);
        }

        #region Methods

        #region Private Methods
        /// <summary>
        /// Setup the main layout
        /// </summary>
        private void SetupMainLayout()
        {
            string logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(logMessage + " Info");
            // The form takes its full size from DesignInfo rather than from the designer's
            // 668x410, so every position below is recomputed from the resulting client rectangle.
            Size = DesignInfo.DisplayArea.FullSize;
            // Panels span the client width less the padding on both sides. The language panel
            // keeps the textbox height, and the date-format panel's height is reset on the next
            // line to the radio height.
            tableLayoutPanelLanguage.Size = tableLayoutPanelDateFormat.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, DesignInfo.TEXTBOX_HEIGHT);
            tableLayoutPanelDateFormat.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, DesignInfo.RADIO_HEIGHT);
            tableLayoutPanelHourFormat.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, DesignInfo.RADIO_HEIGHT);

            // Panels are stacked top-down, each starting VER_CONTROLS_DISTANCE below the bottom of
            // the previous one, so the sizes above must be set before these locations are
            // computed.
            tableLayoutPanelLanguage.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            tableLayoutPanelDateFormat.Location = new Point(tableLayoutPanelLanguage.Left, tableLayoutPanelLanguage.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            tableLayoutPanelHourFormat.Location = new Point(tableLayoutPanelLanguage.Left, tableLayoutPanelDateFormat.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);

            tableLayoutPanelHideMenu.Size = new Size(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2, DesignInfo.RADIO_HEIGHT);

            // The hide-menu panel goes last, beneath the hour-format panel, so the hour panel must
            // already be placed.
            tableLayoutPanelHideMenu.Location = new Point(tableLayoutPanelLanguage.Left, tableLayoutPanelHourFormat.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);
            // Column widths are derived from ClientRectangle, so they are computed only after the
            // form size is set.
            SetupColumnTableLayoutPanel();

            buttonSave.Size = buttonBack.Size = DesignInfo.BUTTON_SIZE;
            // Back sits in the bottom-right corner inside the padding. Save is placed
            // HOR_2BUTTONS_DISTANCE to its left, so Back must be positioned first. Both buttons
            // are anchored Bottom|Right in the designer and keep that corner on resize.
            buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonBack.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            buttonSave.Location = new Point(buttonBack.Left - DesignInfo.HOR_2BUTTONS_DISTANCE - buttonSave.Width, buttonBack.Top);
        }

        /// <summary>
        /// Setup the width columns.
        /// </summary>
        private void SetupColumnTableLayoutPanel()
        {
            int width;
            Rectangle rect = this.ClientRectangle;
            //tableLayoutPanelLanguage
            width = (rect.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH + 10) / 2;
            // The value columns share what is left after the label column. Column 0 gets
            // FIRST_LABEL_WIDTH - 10, and the +10 in the numerator gives those pixels back, so the
            // columns add up to the panel width apart from rounding. Example with a client width
            // of 668, padding 12 and label width 140: width = (668 - 24 - 140 + 10) / 2 = 257, and
            // 130 + 257 + 257 = 644, the panel width. If the window is too narrow for a positive
            // width, no column is changed.
            if (width > 0)
            {
                // The loop bound is the hour-format panel's ColumnCount, which is 3 in the
                // designer. The same index is applied to the language and hide-menu panels, which
                // also have ColumnCount 3.
                for (int i = 0; i < tableLayoutPanelHourFormat.ColumnCount; i++)
                {
                    if (i == 0)
                    {
                        tableLayoutPanelHideMenu.ColumnStyles[i].Width =
                            tableLayoutPanelLanguage.ColumnStyles[i].Width =
                            tableLayoutPanelHourFormat.ColumnStyles[i].Width = DesignInfo.FIRST_LABEL_WIDTH - 10;
                    }
                    else
                    {
                        tableLayoutPanelHideMenu.ColumnStyles[i].Width =
                            tableLayoutPanelLanguage.ColumnStyles[i].Width =
                            tableLayoutPanelHourFormat.ColumnStyles[i].Width = width;
                    }
                }
                //tableLayoutPanelDateFormat
                width = (this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2 - DesignInfo.FIRST_LABEL_WIDTH + 10) / 3;
                // The date-format panel has one label column and three radio columns, so the same
                // remainder is split three ways. With the figures above, 514 / 3 = 171 per column,
                // giving 130 + 3 * 171 = 643 after integer division.
                if (width > 0)
                {
                    for (int i = 0; i < tableLayoutPanelDateFormat.ColumnCount; i++)
                    {
                        if (i == 0)
                        {
                            tableLayoutPanelDateFormat.ColumnStyles[i].Width = DesignInfo.FIRST_LABEL_WIDTH - 10;
                        }
                        else
                        {
                            tableLayoutPanelDateFormat.ColumnStyles[i].Width = width;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load label and item text from localization resources and apply to GUI.
        /// </summary>
        public void LoadLocalizeString()
        {
            string logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(logMessage + " Info");
            //
            labelLanguage.Text = GUIDataManager.LocalizeManager.GetString("LBL_11_3_LANGUAGE");
            labelDateFormat.Text = GUIDataManager.LocalizeManager.GetString("LBL_10_3_DATE_FORMAT");
            labelHourFormat.Text = GUIDataManager.LocalizeManager.GetString("LBL_10_3_TIME_FORMAT");
            radioMDY.Text = GUIDataManager.LocalizeManager.GetString("ITM_10_3_DATE_FORMAT_MDY");
            radioDMY.Text = GUIDataManager.LocalizeManager.GetString("ITM_10_3_DATE_FORMAT_DMY");
            radioYMD.Text = GUIDataManager.LocalizeManager.GetString("ITM_10_3_DATE_FORMAT_YMD");
            radio12H.Text = GUIDataManager.LocalizeManager.GetString("LBL_10_3_12H");
            radio24H.Text = GUIDataManager.LocalizeManager.GetString("LBL_10_3_24H");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            buttonSave.Text = GUIDataManager.LocalizeManager.GetString("BTN_COM_SAVE");

            labelHideMenu.Text = GUIDataManager.LocalizeManager.GetString("LBL_HIDE_MENU");
            radioOnHideMenu.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_ON");
            radioOffHideMenu.Text = GUIDataManager.LocalizeManager.GetString("LBL_COM_OFF");

            //SetFont of form 
            GUIHelper.SetFont(this);
        }

        #endregion

        #region Languages
        /// <summary>
        /// Every read calls SettingManager.LoadLanguage again and builds a new list. Column 0 of
        /// each row is a resource key, shown in the current language, and column 1 is the stored
        /// value. The loop in LoadSetting and comboBoxLanguage_DrawItem both read it per item. On
        /// any exception it logs, shows an error and yields null.
        /// </summary>
        List<SettingItem> LanguageList
        {
            get
            {
                try
                {
                    DataTable dt = SettingManager.LoadLanguage();
                    List<SettingItem> list = new List<SettingItem>();
                    foreach (DataRow row in dt.Rows)
                    {
                        list.Add(new SettingItem(GUIDataManager.LocalizeManager.GetString(row[0].ToString()), row[1].ToString()));
                    }
                    return list;
                }
                catch (Exception ex)
                {
                    // Inside this getter the reflected method name is get_LanguageList.
                    string logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                    GUIEventLogger.Error(logMessage + " Error message " + ex.Message);
                    int err = 0;
                    // Only SQLite failures map to ERR_CODE_10200; any other exception is shown
                    // with code 0.
                    if (ex is System.Data.SQLite.SQLiteException)
                        err = MessageCodeMap.ERR_CODE_10200;
                    ErrorManager.ShowError(err);
                    return null;
                }
            }
        }
        #endregion
        #region Load and Save setting
        /// <summary>
        /// Load setting
        /// </summary>
        /// <param name="loadMode">Load mode</param>
        private void LoadSetting(LoadSettingMode loadMode)
        {
            string logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(logMessage + " Info");
            try
            {
                //Hide menu flag
                StringBuilder sb = new StringBuilder(256);
                // The hide-menu flag is read from DeviceManager rather than SettingManager, into a
                // 256-character buffer. Any non-zero return is turned into an exception so the
                // catch below reports it, and the remaining settings are then not loaded.
                int ret = DeviceManager.DataBase_ReadSettingParam("//GUI/HideMenu", sb, 256);
                if (ret != 0)
                    throw new SystemException("VCCoreSetting.xml File I/O Error");
                GUIHelper.SetRadioButton(tableLayoutPanelHideMenu, sb.ToString());

                //Language
                if (comboBoxLanguage.Items.Count > 0)
                    comboBoxLanguage.Items.Clear();
                // The items are cleared first because LoadSetting runs again after a language
                // change; otherwise the list would hold both the old and the new language names.
                for (int i = 0; i < LanguageList.Count; i++)
                    comboBoxLanguage.Items.Add(LanguageList[i]);

                // Rows are key/value pairs. Only keys equal to DataAccess.GUIKeys 0, 1 and 2
                // (language, date format, hour format) are applied, and any other key is ignored.
                // Applying them raises the change handlers, which is why the flag is cleared at
                // the end.
                DataTable dt = SettingManager.LoadGUISettings(loadMode);
                foreach (DataRow row in dt.Rows)
                {
                    if (row[0].ToString() == DataAccess.GUIKeys[0])
                    {
                        GUIHelper.SelectComboxItem(comboBoxLanguage, row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.GUIKeys[1])
                    {
                        GUIHelper.SetRadioButton(tableLayoutPanelDateFormat, row[1].ToString());
                    }
                    else if (row[0].ToString() == DataAccess.GUIKeys[2])
                    {
                        GUIHelper.SetRadioButton(tableLayoutPanelHourFormat, row[1].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(logMessage + " Error message " + ex.Message);
                int err = 0;
                // Load failures from SQLite use ERR_CODE_10200, while the save path uses
                // ERR_CODE_10201.
                if (ex is System.Data.SQLite.SQLiteException)
                    err = MessageCodeMap.ERR_CODE_10200;
                ErrorManager.ShowError(err);
            }
            //
            logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(logMessage + " Info");
            // The flag is cleared after the try/catch, so it is reset even when loading failed
            // part way.
            m_changeItem = false;
        }
        /// <summary>
        /// Save setting
        /// </summary>
        /// <returns></returns>
        private int SaveSetting()
        {
            string logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(logMessage + " Info");
            int ret = 0;
            try
            {
                //Save Auto hide menu
                string autoMenuValue = GUIHelper.GetRadioButton(tableLayoutPanelHideMenu);
                // The hide-menu value is written first and on its own. A non-zero result throws,
                // so in that case none of the three GUI settings is saved.
                ret = DeviceManager.DataBase_WriteSettingParam("//GUI/HideMenu", autoMenuValue);
                if (ret != 0)
                    throw new SystemException("VCCoreSetting.xml File I/O Error");

                // The three entries are keyed by DataAccess.GUIKeys in the order LoadSetting reads
                // them. GetSelectedComboboxItem needs a selected language, which buttonSave_Click
                // checks before calling.
                List<SettingItem> list = new List<SettingItem>();
                //Language
                list.Add(new SettingItem(DataAccess.GUIKeys[0],
                    GUIHelper.GetSelectedComboboxItem(comboBoxLanguage).Value));
                //Date Format
                list.Add(new SettingItem(DataAccess.GUIKeys[1],
                    GUIHelper.GetRadioButton(tableLayoutPanelDateFormat)));
                //Hour Format
                list.Add(new SettingItem(DataAccess.GUIKeys[2],
                    GUIHelper.GetRadioButton(tableLayoutPanelHourFormat)));

                //Save all
                Cursor.Current = Cursors.WaitCursor;
                // A positive result from SaveGUISettings is mapped to 0 (success) and anything
                // else to -1. A -1 here is not reported as an error; the caller only omits the
                // success message.
                ret = SettingManager.SaveGUISettings(list);
                if (ret > 0)
                    ret = 0;
                else ret = -1;
                Cursor.Current = Cursors.Default;
                //
                if (GUIDataManager.CurrentCulture != SettingManager.CurrentCulture)
                {
                    // Runs only when SettingManager's culture differs from the one the GUI is
                    // using after the save. A new ResourceManager is created for the
                    // HDVC.Localization.HDVC resources in this assembly, and both thread cultures
                    // are switched so that lookups and formatting follow the new language.
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager("HDVC.Localization.HDVC", Assembly.GetExecutingAssembly());
                    //
                    GUIDataManager.CurrentCulture = SettingManager.CurrentCulture;
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GUIDataManager.CurrentCulture);
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(GUIDataManager.CurrentCulture);
                    //
                    GUIDataManager.LocalizeManager = rm;
                    //
                    ServiceManager.SetLanguage();
                    // Texts are reapplied first. LoadSetting then repopulates the combo so the
                    // language names appear in the new language, and that reload also clears
                    // m_changeItem.
                    LoadLocalizeString();
                    //
                    LoadSetting(LoadSettingMode.lsmNormal);
                }
                // Date and hour formats are copied to GUIDataManager on every save that did not
                // throw, whether or not the culture changed.
                GUIDataManager.DateFormat = SettingManager.CurrentDateFormat;
                GUIDataManager.HourFormat = SettingManager.CurrentHourFormat;
            }
            catch (Exception ex)
            {
                // The cursor is restored here too, because an exception raised after the wait
                // cursor was set skips the reset inside the try block.
                Cursor.Current = Cursors.Default;
                logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(logMessage + " Error message " + ex.Message);
                int err = 0;
                if (ex is System.Data.SQLite.SQLiteException)
                    err = MessageCodeMap.ERR_CODE_10201;
                ErrorManager.ShowError(err);
                // -1 makes buttonSave_Click keep m_changeItem set and show no success message.
                ret = -1;
            }
            //
            logMessage = MethodBase.GetCurrentMethod().DeclaringType.Namespace + "/" + MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name;
            GUIEventLogger.Info(logMessage + " Info");
            return ret;
        }
        #endregion
        #endregion

        #region Events

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Back discards unsaved edits without asking, and sets the main status to gsDialer
            // before closing.
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // With no language selected the click does nothing, since SaveSetting needs a selected
            // item.
            if (comboBoxLanguage.SelectedItem != null)
            {
                int ret = 0;
                // When nothing changed, ret stays 0 and the success message is shown without
                // anything being written.
                if (m_changeItem)
                {
                    ret = SaveSetting();
                    // The flag is cleared only after a successful save, so a failed save can be
                    // retried.
                    if (ret == 0)
                        m_changeItem = false;
                }
                //show dialog message of the result.
                if (ret == 0)
                {
                    GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_popup_SAVE_SUCCESS"), MessageBoxButtons.OK, MessageBoxIcon.Information, 0, true, false, null);
                }                
            }
        }

        #endregion

        #region Dispose object
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Change Form size
        /// <summary>
        /// The panels are anchored left and right in the designer, so they stretch on resize; only
        /// their column widths need recomputing.
        /// </summary>
        private void SettingGUI_Resize(object sender, EventArgs e)
        {
            //change column size of table
            SetupColumnTableLayoutPanel();
        }
        #endregion

        private void SettingGUI_Load(object sender, EventArgs e)
        {
            // Gives keyboard focus to the language combo when the form is shown.
            this.Focus();
            this.ActiveControl = comboBoxLanguage; 
        }

        #region comboBoxLanguage
        /// <summary>
        /// Draws each language item in a font family chosen by its position in the list. The order
        /// of rows from SettingManager.LoadLanguage therefore decides which font an item gets.
        /// </summary>
        private void comboBoxLanguage_DrawItem(object sender, DrawItemEventArgs e)
        {
            float nFontSize = 9f;
            System.Drawing.Font fnt;
            System.Drawing.FontFamily fntFam = null;

            switch (e.Index)
            {
                case 0:
                    fntFam = new System.Drawing.FontFamily("Meiryo UI");
                    break;
                case 1:
                    fntFam = new System.Drawing.FontFamily("Segoe UI");
                    break;
                case 2:
                    fntFam = new System.Drawing.FontFamily("Segoe UI");
                    break;
                case 3:
                    fntFam = new System.Drawing.FontFamily("Microsoft YaHei");
                    break;
                default:
                    fntFam = new System.Drawing.FontFamily("Segoe UI");
                    break;
            }

            // Begin drawing                        
            e.DrawBackground();
            fnt = new System.Drawing.Font(fntFam, nFontSize);

            // The index is -1 when there is no item to draw, and then only the background and
            // focus rectangle are drawn. The text comes from LanguageList, which reloads the list
            // for each item drawn.
            if (e.Index >= 0)
                e.Graphics.DrawString(LanguageList[e.Index].ToString(), fnt, Brushes.Black, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));

            e.DrawFocusRectangle();
            // Both GDI+ objects are created on every draw call and disposed here.
            fnt.Dispose();
            fntFam.Dispose();
        }

        /// <summary>
        /// After the list closes, the combo's own font is set to the family used for the selected
        /// entry, so the closed box matches that entry as drawn in the list. With no selection
        /// (-1), it falls to Segoe UI.
        /// </summary>
        private void comboBoxLanguage_DropDownClosed(object sender, EventArgs e)
        {
            System.Drawing.FontFamily fntFam = null;
            switch (comboBoxLanguage.SelectedIndex)
            {
                case 0:
                    fntFam = new System.Drawing.FontFamily("Meiryo UI");
                    break;
                case 1:
                    fntFam = new System.Drawing.FontFamily("Segoe UI");
                    break;
                case 2:
                    fntFam = new System.Drawing.FontFamily("Segoe UI");
                    break;
                case 3:
                    fntFam = new System.Drawing.FontFamily("Microsoft YaHei");
                    break;
                default:
                    fntFam = new System.Drawing.FontFamily("Segoe UI");
                    break;
            }
            comboBoxLanguage.Font = new System.Drawing.Font(fntFam, 9f);
            fntFam.Dispose();
        }
        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection change marks the form dirty, including changes made by LoadSetting,
            // which clears the flag afterwards.
            m_changeItem = true;
        }
        #endregion

        #region radioDateFormat
        private void radioMDY_CheckedChanged(object sender, EventArgs e)
        {
            // Every date-format radio sets the same flag, so it does not matter which of them
            // raises the event.
            m_changeItem = true;
        }

        private void radioDMY_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioYMD_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }
        #endregion

        #region radioHourFormat
        private void radio12H_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radio24H_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }
        #endregion

        #region radioHideMenu
        /// <summary>
        /// Hide-menu changes use the same flag. They are written only through SaveSetting, which
        /// stores them via DeviceManager.
        /// </summary>
        private void radioOnHideMenu_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }

        private void radioOffHideMenu_CheckedChanged(object sender, EventArgs e)
        {
            m_changeItem = true;
        }
        #endregion
    }
}
