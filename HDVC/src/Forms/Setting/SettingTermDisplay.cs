/*
 * Shows a terms-of-use screen with one link label and a Back button. SetupMainLayout positions the
 * controls and attaches a link whose data is a document address chosen from
 * GUIDataManager.CurrentCulture and ServiceManager.LiceseType. A left click on the link passes
 * that address to Process.Start. Back sets the main GUI status to gsDialer and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.NetworkInformation;
using HDVC.Business;
using HDVC.Data;
using HDVC.Forms.Common;
using TsunagaruNET;

namespace HDVC.Forms.Setting
{
    /// <summary>
    /// @version V1.00.00
    /// 設定エリア(利用規約表示)画面フォーム
    /// </summary>
    public partial class SettingTermDisplay : Form
    {


        #region Defined function (method)

        public SettingTermDisplay()
        {
            InitializeComponent();
            SetupMainLayout();
            LoadLocalizeString();
        }
        private void SetupMainLayout()
        {
            linkLabelTermDisplay.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);
            buttonBack.Size = DesignInfo.BUTTON_SIZE;
            buttonBack.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonBack.Width,
                                            this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            LinkLabel.Link link = new LinkLabel.Link();
            // For en-US, en-GB and zh-CN, a LiceseType of "0" selects a separate document. ja-JP
            // ignores the license type. Any other culture falls to the default, which is the same
            // address as en-GB with a license type other than "0".
            switch (GUIDataManager.CurrentCulture)
            {
                case "en-US":
                    if (ServiceManager.LiceseType == "0")
                    {
                        link.LinkData = @"https://docs.example/terms_of_use/termsofuse_en_trial.pdf";
                    }
                    else
                    {
                        link.LinkData = @"https://docs.example/terms_of_use/termsofuse_en_us.pdf";
                    }
                    break;


                case "en-GB":
                    if (ServiceManager.LiceseType == "0")
                    {
                        link.LinkData = @"https://docs.example/terms_of_use/termsofuse_en_trial.pdf";
                    }
                    else
                    {
                        link.LinkData = @"https://docs.example/terms_of_use/termsofuse_en_eu.pdf";
                    }
                    break;


                case "ja-JP":
                    link.LinkData = @"https://support.example/products/connection-terms.html";
                    break;


                case "zh-CN":
                    if (ServiceManager.LiceseType == "0")
                    {
                        link.LinkData = @"https://docs.example/terms_of_use/termsofuse_cn_trial.pdf";
                    }

                    else
                    {

                        link.LinkData = @"https://docs.example/terms_of_use/termsofuse_cn.pdf";
                    }
                    break;


                default:
                    link.LinkData = @"https://docs.example/terms_of_use/termsofuse_en_eu.pdf";
                    break;
            }

            linkLabelTermDisplay.Links.Add(link);
        }

        /// <summary>
        /// 表示する画面文字列集をロードする
        /// </summary>
        private void LoadLocalizeString()
        {
            linkLabelTermDisplay.Text = GUIDataManager.LocalizeManager.GetString("LBL_M_TERMS_OF_USE_WEB");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_BACK");
            GUIHelper.SetFont(this);
        }

        #endregion Defined function

        #region eventmethod

        /// <summary>
        /// 戻るボタンがクリックされた時に実行するメソッド
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント情報</param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
            this.Close();
        }

        private void linkLabelTermDisplay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only a left-button click opens the address, and the stored LinkData is read back as
            // a string.
            if (e == null || MouseButtons.Left == e.Button)
            {
                Process.Start(e.Link.LinkData as string);
            }
        }

        private void SettingTermDisplay_Load(object sender, EventArgs e)
        {
            this.Focus();
            // Gives the Back button keyboard focus when the form opens.
            this.ActiveControl = buttonBack;
        }

        #endregion

    }
}
