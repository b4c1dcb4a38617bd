namespace HDVC.Forms.Tsunagaru 
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class DisplayHistoryOperation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Delete button
        /// </summary>
        private System.Windows.Forms.Button buttonDelete;

        /// <summary>
        /// Add button
        /// </summary>
        private System.Windows.Forms.Button buttonAdd;

        /// <summary>
        /// Back button
        /// </summary>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplayHistoryOperation));
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // buttonBack
            //
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            this.buttonBack.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonBack_PreviewKeyDown);
            //
            // buttonAdd
            //
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAdd.FlatAppearance.BorderSize = 0;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonHistoryAdd_Click);
            this.buttonAdd.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonAdd_PreviewKeyDown);
            //
            // buttonDelete
            //
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonHistory_Delete_Click);
            this.buttonDelete.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonDelete_PreviewKeyDown);
            //
            // DisplayHistoryOperation
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDelete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DisplayHistoryOperation";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DisplayHistoryOperation_Load);
            this.Resize += new System.EventHandler(this.HistoryOperation_Resize);
            this.ResumeLayout(false);
        }
    }
}
