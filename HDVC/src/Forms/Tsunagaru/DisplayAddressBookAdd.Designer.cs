namespace HDVC.Forms.Tsunagaru
{
    using System.Windows.Forms;

    partial class DisplayAddressBookAdd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAddress;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelKana;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxKana;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonBack;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelAddress = new System.Windows.Forms.TableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.labelKana = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxKana = new System.Windows.Forms.TextBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.tableLayoutPanelAddress.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanelAddress
            //
            this.tableLayoutPanelAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanelAddress.ColumnCount = 2;
            this.tableLayoutPanelAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
            this.tableLayoutPanelAddress.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanelAddress.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanelAddress.Controls.Add(this.labelKana, 0, 1);
            this.tableLayoutPanelAddress.Controls.Add(this.textBoxKana, 1, 1);
            this.tableLayoutPanelAddress.Controls.Add(this.labelNumber, 0, 2);
            this.tableLayoutPanelAddress.Controls.Add(this.textBoxNumber, 1, 2);
            this.tableLayoutPanelAddress.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanelAddress.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAddress.Name = "tableLayoutPanelAddress";
            this.tableLayoutPanelAddress.RowCount = 3;
            this.tableLayoutPanelAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelAddress.Size = new System.Drawing.Size(650, 105);
            this.tableLayoutPanelAddress.TabIndex = 0;
            //
            // labelName
            //
            this.labelName.Dock = DockStyle.Fill;
            this.labelName.ForeColor = System.Drawing.Color.White;
            this.labelName.Name = "labelName";
            this.labelName.Text = "Site name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelKana
            //
            this.labelKana.Dock = DockStyle.Fill;
            this.labelKana.ForeColor = System.Drawing.Color.White;
            this.labelKana.Name = "labelKana";
            this.labelKana.Text = "Kana";
            this.labelKana.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelNumber
            //
            this.labelNumber.Dock = DockStyle.Fill;
            this.labelNumber.ForeColor = System.Drawing.Color.White;
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Text = "Address";
            this.labelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // textBoxName
            //
            this.textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxName.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxName.MaxLength = 24;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TabIndex = 0;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            //
            // textBoxKana
            //
            this.textBoxKana.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxKana.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxKana.MaxLength = 24;
            this.textBoxKana.Name = "textBoxKana";
            this.textBoxKana.TabIndex = 1;
            this.textBoxKana.TextChanged += new System.EventHandler(this.textBoxKana_TextChanged);
            //
            // textBoxNumber
            //
            this.textBoxNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxNumber.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxNumber.MaxLength = 189;
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.TabIndex = 2;
            this.textBoxNumber.TextChanged += new System.EventHandler(this.textBoxNumber_TextChanged);
            this.textBoxNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNumber_KeyPress);
            //
            // buttonSave
            //
            this.buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.buttonSave.Location = new System.Drawing.Point(370, 400);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 30);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            //
            // buttonDelete
            //
            this.buttonDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            this.buttonDelete.Location = new System.Drawing.Point(480, 400);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 30);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Visible = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            //
            // buttonBack
            //
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.Location = new System.Drawing.Point(590, 400);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(100, 30);
            this.buttonBack.TabIndex = 5;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            //
            // DisplayAddressBookAdd
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(715, 482);
            this.Controls.Add(this.tableLayoutPanelAddress);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonBack);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DisplayAddressBookAdd";
            this.ShowInTaskbar = false;
            this.Text = "DisplayAddressBookAdd";
            this.Resize += new System.EventHandler(this.DisplayAddressBookAdd_Resize);
            this.tableLayoutPanelAddress.ResumeLayout(false);
            this.tableLayoutPanelAddress.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
