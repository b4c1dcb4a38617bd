/*
 * Shows one step of a service registration wizard, where the user picks one of three connection
 * numbers shown as radio buttons and can fetch a fresh batch from the service a limited number of
 * times. The constructor sets localized texts, lays out the controls and keeps the caller's list,
 * and Load puts that list into the radios. Choose Others runs GetNumber as the work handler of a
 * progress dialog. GetNumber swaps in the new batch and an error code, and GetListConnectNumber
 * then either refills the radios or shows the error and sends the wizard back to ServiceReg1. Next
 * stores the checked number in ServiceManager.TerminalID, and Next and Back move the wizard by
 * passing step keys to GoNextItemEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HDVC.Business;
using HDVC.CustomControl;
using HDVC.Forms.Common;
using System.Drawing;

namespace HDVC.Forms.Setting
{
    // Choose connection number
    public class SettingServiceRegistration3 : Form
    {
        /// <summary>
        /// Width given to the radio table in SetupMainLayout, replacing the width set in
        /// InitializeComponent.
        /// </summary>
        private const int THISFORM_ROW_WIDTH = 150;
        private const int CONECTION_NUMBER_INDENT = 50;

        //Param connect form reg1
        public event GoNextItemEventHandler GoNextItemEvent;


        #region ParamPaint
        int m_X1;
        int m_Y1;
        int m_X2;
        int m_Y2;
        #endregion

        /// <summary>
        /// Choices left. It starts at 6 because Load fills the radios once and takes one away, so
        /// the label first reads 5. Each Choose Others fetch takes another one, and at 0 the button
        /// and label are hidden.
        /// </summary>
        private int indexConnectNumber = 6; // index so another connect number available
        /// <summary>
        /// Numbers sent to the service as already offered. After each successful fetch it refers to
        /// the same list as m_listConnectNumber, so each request reports the most recent batch.
        /// </summary>
        private List<string> m_listUsedConnectNumber = new List<string>();
        /// <summary>
        /// Current batch shown in the radios. SetConnectNumber reads its first three entries.
        /// </summary>
        private List<string> m_listConnectNumber = new List<string>();
        /// <summary>
        /// Result of the last fetch, written by GetNumber and read by GetListConnectNumber once the
        /// progress dialog returns. Any value other than -1 is passed to ErrorManager.ShowError.
        /// </summary>
        private int m_errorCode = -1;

        private System.ComponentModel.IContainer components = null;
        private Label labelHeader;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;
        private Button buttonChooseOther;
        private Label labelComment;
        private TableLayoutPanel tableLayoutPanelConnectNumber;
        private CustomRadio radioConnectNumber1;
        private CustomRadio radioConnectNumber2;
        private CustomRadio radioConnectNumber3;

        #region Constructor
        /// <summary>
        /// Both list fields end up referring to the passed list, so the first refetch sends this
        /// batch to the service as the used numbers. The radios are filled on Load, not here.
        /// </summary>
        public SettingServiceRegistration3(List<string> listConnectNumber)
        {
            // Must run first, because LoadLocalizeString and SetupMainLayout set properties on the
            // controls created here.
            InitializeComponent();

            // Localized text must be set before SetupMainLayout, which sizes buttonChooseOther
            // from its text width.
            LoadLocalizeString();

            SetupMainLayout();

            // The list is stored by reference, not copied. Load reads it later, so changes the
            // caller makes before Load show up in the radios.
            m_listConnectNumber = listConnectNumber;
            m_listUsedConnectNumber = m_listConnectNumber;
        }
        #endregion

        private void SetupMainLayout()
        {
            // The header sits at the padding offsets and is stretched to the client width minus
            // padding on both sides.
            labelHeader.Location = new Point(DesignInfo.FORM_VER_PADING, DesignInfo.FORM_HOR_PADING);

            labelHeader.Width = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING * 2;
            
            // m_X1 to m_Y2 are the ends of the horizontal separator drawn under the header in
            // Paint.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            
            // The separator sits one control gap below the header. Setting m_Y2 equal to m_Y1
            // keeps the line horizontal.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;

            // The table starts one gap below the separator and is indented by twice the side
            // padding.
            tableLayoutPanelConnectNumber.Location 
                = new Point(DesignInfo.FORM_VER_PADING * 2, m_Y1 + DesignInfo.VER_CONTROLS_DISTANCE);
            // The height fits the five rows below: three radio rows plus two gap rows.
            tableLayoutPanelConnectNumber.Size
                = new Size(THISFORM_ROW_WIDTH, DesignInfo.RADIO_HEIGHT * 3 + DesignInfo.VER_CONTROLS_DISTANCE * 2);
            // Rows 0, 2 and 4 hold the radios; rows 1 and 3 are gaps.
            for (int i = 0; i < tableLayoutPanelConnectNumber.RowCount; i++)
            {
                // RowCount is 5 from InitializeComponent, so the default branch is not reached.
                // Any extra row would keep its existing height.
                switch (i)
                {
                    case 0:
                        {
                            tableLayoutPanelConnectNumber.RowStyles[i].Height = DesignInfo.RADIO_HEIGHT;
                        } break;
                    case 1:
                        {
                            tableLayoutPanelConnectNumber.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                        } break;
                    case 2:
                        {
                            tableLayoutPanelConnectNumber.RowStyles[i].Height = DesignInfo.RADIO_HEIGHT;
                        } break;
                    case 3:
                        {
                            tableLayoutPanelConnectNumber.RowStyles[i].Height = DesignInfo.VER_CONTROLS_DISTANCE;
                        } break;
                    case 4:
                        {
                            tableLayoutPanelConnectNumber.RowStyles[i].Height = DesignInfo.RADIO_HEIGHT;
                        } break;
                    default:
                        break;
                }
            }

            // The comment label sits one gap below the table, so its top follows the table height
            // computed above.
            labelComment.Location
                = new Point(DesignInfo.FORM_VER_PADING, tableLayoutPanelConnectNumber.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);

            // The width is the measured text plus FORM_VER_PADING on each side.
            buttonChooseOther.Size
                = new Size(DesignInfo.FORM_VER_PADING * 2 + GUIHelper.StringLenghtInPixel(this.CreateGraphics(), buttonChooseOther.Text, buttonChooseOther.Font), DesignInfo.BUTTON_SIZE.Height);
            // The Choose Others button sits one gap below the comment label, at the same left
            // padding.
            buttonChooseOther.Location
                = new Point(DesignInfo.FORM_VER_PADING, labelComment.Bottom + DesignInfo.VER_CONTROLS_DISTANCE);

            // The chained assignment gives all three navigation buttons BUTTON_SIZE before their
            // positions are derived from each other's widths.
            buttonBack.Size = buttonNext.Size = buttonCancel.Size = DesignInfo.BUTTON_SIZE;
            // Buttons are placed right to left from the bottom-right corner: Cancel, then Next,
            // then Back. All three are BUTTON_SIZE, so using another button's width gives the same
            // result.
            buttonCancel.Location = new Point(this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING - buttonBack.Width, this.ClientRectangle.Height - DesignInfo.FORM_HOR_PADING - buttonBack.Height);
            buttonNext.Location = new Point(buttonCancel.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonCancel.Width, buttonCancel.Top);
            buttonBack.Location = new Point(buttonNext.Left - DesignInfo.HOR_3BUTTONS_DISTANCE - buttonNext.Width, buttonNext.Top);

            // Keeps one radio selected so Next normally has a number to store.
            radioConnectNumber1.Checked = true;
        }

        #region eventWorker_DoWork
        /// <summary>
        /// Work handler for the progress dialog. It only sets fields, and GetListConnectNumber
        /// reads them after the dialog returns. An m_errorCode of -1 means success; it is reset
        /// first so an earlier failure does not linger.
        /// </summary>
        private void GetNumber(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                m_errorCode = -1;
                // The returned list replaces the shown batch, and the next line makes it the used
                // list for the following request.
                m_listConnectNumber = ServiceManager.TsunagaruNet.GetNumber(m_listUsedConnectNumber);
                m_listUsedConnectNumber = m_listConnectNumber;
            }
            catch (Exception ex)
            {
                // Builds a "Namespace/Class/Method" prefix for the log entry.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                                  "/" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "/" +
                                  System.Reflection.MethodBase.GetCurrentMethod().Name;
                GUIEventLogger.Error(methodName + " Error message " + ex.Message);

                // FAULT_UNKNOWN covers any exception not matched below; FormatException is reported the
                // same way as a parse error.
                m_errorCode = (int)TsunagaruNET.ErrCode.FAULT_UNKNOWN;
                if (ex is System.Net.WebException)
                {
                    // Network failures from WebException are mapped to code 10501 for
                    // ErrorManager.ShowError.
                    m_errorCode = 10501;
                }
                else if (ex is System.Web.HttpParseException || ex is System.FormatException)
                {
                    m_errorCode = 10502;
                }
                else if (ex is TsunagaruNET.FailureException)
                {
                    // A service failure carries its own code, which is cast to int and shown as it
                    // is.
                    m_errorCode = (int)((TsunagaruNET.FailureException)ex).ErrorCode;
                }
            }
        }
        #endregion

        // load string follow language
        private void LoadLocalizeString()
        {
            // Every visible text comes from the localize manager by key. The Back, Next and Cancel
            // buttons get the same kind of lookup below.
            labelHeader.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_CHOOSE_TERMID");
            labelComment.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_SELECT_5TIMES");

            buttonChooseOther.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT_TERMID");
            buttonCancel.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_CANCEL");
            buttonNext.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_NEXT");
            buttonBack.Text = GUIDataManager.LocalizeManager.GetString("BTN_M_PREV");

            GUIHelper.SetFont(this);
        }
        #region method
        /// <summary>   SetConnectNumberToRadioButton. </summary>
        private void SetConnectNumber()
        {
            // Expects a batch of exactly three numbers. One pass fills all three radios, and the
            // inner i++ steps plus the loop's own step end the loop. Fewer than three throws
            // ArgumentOutOfRangeException, and an empty list leaves the radios and the counter
            // unchanged.
            for (int i = 0; i < m_listConnectNumber.Count; i++)
            {
                // Trace with three entries: the three reads leave i at 3, the loop step makes it
                // 4, and 4 is not below 3, so the loop ends after one pass and the counter drops
                // by exactly one.
                radioConnectNumber1.Text = m_listConnectNumber[i++];
                radioConnectNumber2.Text = m_listConnectNumber[i++];
                radioConnectNumber3.Text = m_listConnectNumber[i++];
                indexConnectNumber--;
            }

            // A counter of 1 gets its own message key instead of the number replacement below.
            if (indexConnectNumber == 1)
            {
                labelComment.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_SELECT_1TIME");
            }
            else
            {
                labelComment.Text = GUIDataManager.LocalizeManager.GetString("MSG_M_SELECT_5TIMES");
                // Replaces every '5' in the localized text; for example, a counter of 3 turns the
                // 5-times message into a 3-times one.
                labelComment.Text = labelComment.Text.Replace("5", indexConnectNumber.ToString());
            }

            // labelComment is only ever hidden here; the counter never rises, so it is not shown
            // again.
            if (indexConnectNumber < 1)
            {
                // At 0 no further fetch is offered. The user can only pick from the current three
                // radios or navigate away.
                buttonChooseOther.Visible = false;
                labelComment.Visible = false;
            }
            else
            {
                // Shown again for any counter of 1 or more, so the button stays usable until the
                // choices run out.
                buttonChooseOther.Visible = true;
            }
        }

        /// <summary>   GetListConnectNumber. </summary>
        private void GetListConnectNumber()
        {
            // The dialog runs GetNumber and returns when it is done. Only after ShowDialog returns
            // are m_errorCode and m_listConnectNumber read.
            ProgressDialog progress = new ProgressDialog(this);
            progress.DoWorkEvent += new DoWorkBackgroundEventHandler(GetNumber);
            progress.ShowDialog(null);

            // On failure the wizard goes back to ServiceReg1, the first step rather than the
            // previous one, and this form closes even without a subscriber.
            if (m_errorCode == -1)
            {
                SetConnectNumber();
            }
            else
            {
                // The error is shown before navigation, so the user sees it while this form is
                // still open.
                ErrorManager.ShowError(m_errorCode);
                // Previous page
                if (GoNextItemEvent != null)
                {
                    GoNextItemEvent("ServiceReg1");
                }

                Close();
            }
        }
        #endregion

        #region button
        // button Cancel
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Asks for a Yes/No confirmation. Any answer other than Yes leaves the form open with
            // its state unchanged.
            DialogResult result = GUIHelper.ShowMessageBox(GUIDataManager.LocalizeManager.GetString("MSG_M_CONF_QUIT_NAT_REGIST"),
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1, true, false, null);
            if (result == DialogResult.Yes)
            {
                // Cancel returns to the dialer directly, without raising GoNextItemEvent.
                GUIDataManager.MainGUIStatus = GUIStatus.gsDialer;
                this.Close();
            }
        }

        /// <summary>
        /// Stores the chosen number as TerminalID, then moves to ServiceReg4. Without a
        /// GoNextItemEvent subscriber the form stays open, and Back behaves the same way.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // If no radio is checked, TerminalID keeps its previous value.
            if (radioConnectNumber1.Checked == true)
            {
                // The radio's displayed text is what gets stored, so the text SetConnectNumber
                // wrote is the terminal ID.
                ServiceManager.TerminalID = radioConnectNumber1.Text;
            }
            else if (radioConnectNumber2.Checked == true)
            {
                ServiceManager.TerminalID = radioConnectNumber2.Text;
            }
            else if (radioConnectNumber3.Checked == true)
            {
                ServiceManager.TerminalID = radioConnectNumber3.Text;
            }

            //Form Next
            if (GoNextItemEvent != null)
            {
                // Raised before Close, so the handler runs while this form still exists.
                GoNextItemEvent("ServiceReg4");
                this.Close();
            }
        }
        private void buttonBack_Click(object sender, EventArgs e)
        {
            //Form Previous
            if (GoNextItemEvent != null)
            {
                // Back goes to ServiceReg2, unlike the error path in GetListConnectNumber, which
                // goes to ServiceReg1.
                GoNextItemEvent("ServiceReg2");
                Close();
            }
        }

        private void buttonChooseOther_Click(object sender, EventArgs e)
        {
            // Each click triggers a service request, but a choice is used up only when it
            // succeeds, because SetConnectNumber runs only on success.
            GetListConnectNumber();
        } 
        #endregion

        private void SettingServiceRegistration3_Load(object sender, EventArgs e)
        {
            // Load fires before the form is first shown, so the radios and comment text are set
            // before the user sees them.
            this.Focus();
            // Fills the radios from the constructor list and uses up the first of the six choices.
            SetConnectNumber();
            // Puts keyboard focus on the first radio, which SetupMainLayout also checked.
            this.ActiveControl = radioConnectNumber1;
        }

        private void SettingServiceRegistration3_Paint(object sender, PaintEventArgs e)
        {
            // Draws the separator with a white pen on the black background, using the ends
            // computed in SetupMainLayout or on Resize. The pen is disposed after each paint.
            Pen pen = new Pen(Color.White);
            e.Graphics.DrawLine(pen, m_X1, m_Y1, m_X2, m_Y2);
            pen.Dispose();
        }

        private void SettingServiceRegistration3_Resize(object sender, EventArgs e)
        {
            // Resize only recomputes the separator. The navigation buttons and comment label
            // follow the size through the Anchor settings made in InitializeComponent.
            SetupColumnTableLayoutPanel();
        }

        private void SetupColumnTableLayoutPanel()
        {
            // Recomputes the separator ends so the line spans the new width.
            m_X1 = DesignInfo.FORM_VER_PADING / 2;
            // The Y values still follow labelHeader.Bottom, so a header that moved or grew shifts
            // the line with it.
            m_Y1 = labelHeader.Bottom + DesignInfo.VER_CONTROLS_DISTANCE;
            m_X2 = this.ClientRectangle.Width - DesignInfo.FORM_VER_PADING / 2;
            m_Y2 = m_Y1;

        }

        /// <summary>
        /// Disposes the components container when it is set, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and sets their anchors, fonts, colors and event hookups. The
        /// header, comment, table and button positions and the texts set here are replaced in the
        /// constructor by LoadLocalizeString and SetupMainLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new Label();
            this.labelComment = new Label();
            this.tableLayoutPanelConnectNumber = new TableLayoutPanel();
            this.radioConnectNumber1 = new CustomRadio();
            this.radioConnectNumber2 = new CustomRadio();
            this.radioConnectNumber3 = new CustomRadio();
            this.buttonChooseOther = new Button();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonCancel = new Button();
            this.tableLayoutPanelConnectNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = Color.White;
            this.labelHeader.Location = new Point(22, 17);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(750, 16);
            this.labelHeader.TabIndex = 3;
            this.labelHeader.Text = "Please choose the connection number used. ";
            this.labelHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelComment
            // 
            this.labelComment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelComment.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelComment.ForeColor = Color.White;
            this.labelComment.Location = new Point(22, 198);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new Size(611, 22);
            this.labelComment.TabIndex = 15;
            this.labelComment.Text = "It is possible to choose up to two another times again. ";
            this.labelComment.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelConnectNumber
            // 
            this.tableLayoutPanelConnectNumber.ColumnCount = 1;
            this.tableLayoutPanelConnectNumber.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelConnectNumber.Controls.Add(this.radioConnectNumber1, 0, 0);
            this.tableLayoutPanelConnectNumber.Controls.Add(this.radioConnectNumber2, 0, 2);
            this.tableLayoutPanelConnectNumber.Controls.Add(this.radioConnectNumber3, 0, 4);
            this.tableLayoutPanelConnectNumber.Location = new Point(25, 89);
            this.tableLayoutPanelConnectNumber.Margin = new Padding(0);
            this.tableLayoutPanelConnectNumber.Name = "tableLayoutPanelConnectNumber";
            this.tableLayoutPanelConnectNumber.RowCount = 5;
            this.tableLayoutPanelConnectNumber.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanelConnectNumber.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanelConnectNumber.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanelConnectNumber.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanelConnectNumber.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanelConnectNumber.Size = new Size(137, 92);
            this.tableLayoutPanelConnectNumber.TabIndex = 0;
            // 
            // radioConnectNumber1
            // 
            this.radioConnectNumber1.Dock = DockStyle.Fill;
            this.radioConnectNumber1.ForeColor = Color.White;
            this.radioConnectNumber1.Location = new Point(0, 0);
            this.radioConnectNumber1.Margin = new Padding(0);
            this.radioConnectNumber1.Name = "radioConnectNumber1";
            this.radioConnectNumber1.Size = new Size(137, 18);
            this.radioConnectNumber1.TabIndex = 0;
            this.radioConnectNumber1.TabStop = true;
            this.radioConnectNumber1.Text = "000-0001";
            this.radioConnectNumber1.TextAlign = ContentAlignment.MiddleRight;
            this.radioConnectNumber1.UseVisualStyleBackColor = true;
            // 
            // radioConnectNumber2
            // 
            this.radioConnectNumber2.Dock = DockStyle.Fill;
            this.radioConnectNumber2.ForeColor = Color.White;
            this.radioConnectNumber2.Location = new Point(0, 36);
            this.radioConnectNumber2.Margin = new Padding(0);
            this.radioConnectNumber2.Name = "radioConnectNumber2";
            this.radioConnectNumber2.Size = new Size(137, 18);
            this.radioConnectNumber2.TabIndex = 1;
            this.radioConnectNumber2.TabStop = true;
            this.radioConnectNumber2.Text = "000-0002";
            this.radioConnectNumber2.TextAlign = ContentAlignment.MiddleRight;
            this.radioConnectNumber2.UseVisualStyleBackColor = true;
            // 
            // radioConnectNumber3
            // 
            this.radioConnectNumber3.Dock = DockStyle.Fill;
            this.radioConnectNumber3.ForeColor = Color.White;
            this.radioConnectNumber3.Location = new Point(0, 72);
            this.radioConnectNumber3.Margin = new Padding(0);
            this.radioConnectNumber3.Name = "radioConnectNumber3";
            this.radioConnectNumber3.Size = new Size(137, 20);
            this.radioConnectNumber3.TabIndex = 2;
            this.radioConnectNumber3.TabStop = true;
            this.radioConnectNumber3.Text = "000-0003";
            this.radioConnectNumber3.TextAlign = ContentAlignment.MiddleRight;
            this.radioConnectNumber3.UseVisualStyleBackColor = true;
            // 
            // buttonChooseOther
            // 
            this.buttonChooseOther.BackColor = SystemColors.Control;
            this.buttonChooseOther.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonChooseOther.FlatAppearance.BorderSize = 0;
            this.buttonChooseOther.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
            this.buttonChooseOther.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
            this.buttonChooseOther.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonChooseOther.Location = new Point(25, 232);
            this.buttonChooseOther.Name = "buttonChooseOther";
            this.buttonChooseOther.Size = new Size(130, 28);
            this.buttonChooseOther.TabIndex = 3;
            this.buttonChooseOther.Text = "Choose Others";
            this.buttonChooseOther.UseVisualStyleBackColor = false;
            this.buttonChooseOther.Click += new EventHandler(this.buttonChooseOther_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonBack.BackColor = SystemColors.Control;
            this.buttonBack.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
            this.buttonBack.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
            this.buttonBack.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonBack.Location = new Point(195, 407);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(100, 28);
            this.buttonBack.TabIndex = 4;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNext.BackColor = SystemColors.Control;
            this.buttonNext.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonNext.FlatAppearance.BorderSize = 0;
            this.buttonNext.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
            this.buttonNext.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
            this.buttonNext.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonNext.Location = new Point(347, 407);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(100, 28);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.BackColor = SystemColors.Control;
            this.buttonCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(192, 192, 192);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(125, 192, 192, 192);
            this.buttonCancel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new Point(497, 407);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(100, 28);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // SettingServiceRegistration3
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(800, 462);
            this.Controls.Add(this.tableLayoutPanelConnectNumber);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.buttonChooseOther);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelHeader);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SettingServiceRegistration3";
            this.Text = "SettingServiceRegistration3";
            this.Load += new EventHandler(this.SettingServiceRegistration3_Load);
            this.Paint += new PaintEventHandler(this.SettingServiceRegistration3_Paint);
            this.Resize += new EventHandler(this.SettingServiceRegistration3_Resize);
            this.tableLayoutPanelConnectNumber.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
