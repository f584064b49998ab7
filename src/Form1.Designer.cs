namespace Installer
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelInitialPage = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelInstallMethodTitle = new System.Windows.Forms.Label();
            this.buttonEasyInstallation = new System.Windows.Forms.Button();
            this.labelEasyInstallationDescriptions = new System.Windows.Forms.Label();
            this.buttonExpertInstallation = new System.Windows.Forms.Button();
            this.panelNoMT4Page = new System.Windows.Forms.Panel();
            this.labelNoMT4Found = new System.Windows.Forms.Label();
            this.buttonIHavePortableInstallations = new System.Windows.Forms.Button();
            this.buttonTellMeHowToGetMT4 = new System.Windows.Forms.Button();
            this.panelListPage = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonUnselectAll = new System.Windows.Forms.Button();
            this.buttonManuallyAddAnotherInstallation = new System.Windows.Forms.Button();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.panelMT4IsRunningPage = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonIgnoreMt4Running = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelInitialPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelNoMT4Page.SuspendLayout();
            this.panelListPage.SuspendLayout();
            this.panelMT4IsRunningPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelInitialPage
            // 
            this.panelInitialPage.Controls.Add(this.pictureBox1);
            this.panelInitialPage.Controls.Add(this.labelInstallMethodTitle);
            this.panelInitialPage.Controls.Add(this.buttonEasyInstallation);
            this.panelInitialPage.Controls.Add(this.labelEasyInstallationDescriptions);
            this.panelInitialPage.Controls.Add(this.buttonExpertInstallation);
            this.panelInitialPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInitialPage.Location = new System.Drawing.Point(0, 0);
            this.panelInitialPage.Name = "panelInitialPage";
            this.panelInitialPage.Size = new System.Drawing.Size(624, 441);
            this.panelInitialPage.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Installer.Properties.Resources.AppLogo;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelInstallMethodTitle
            // 
            this.labelInstallMethodTitle.Location = new System.Drawing.Point(150, 12);
            this.labelInstallMethodTitle.Name = "labelInstallMethodTitle";
            this.labelInstallMethodTitle.Size = new System.Drawing.Size(462, 128);
            this.labelInstallMethodTitle.TabIndex = 1;
            this.labelInstallMethodTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonEasyInstallation
            // 
            this.buttonEasyInstallation.Location = new System.Drawing.Point(12, 152);
            this.buttonEasyInstallation.Name = "buttonEasyInstallation";
            this.buttonEasyInstallation.Size = new System.Drawing.Size(600, 60);
            this.buttonEasyInstallation.TabIndex = 2;
            this.buttonEasyInstallation.UseVisualStyleBackColor = true;
            this.buttonEasyInstallation.Click += new System.EventHandler(this.buttonEasyInstallation_Click);
            // 
            // labelEasyInstallationDescriptions
            // 
            this.labelEasyInstallationDescriptions.Location = new System.Drawing.Point(12, 220);
            this.labelEasyInstallationDescriptions.Name = "labelEasyInstallationDescriptions";
            this.labelEasyInstallationDescriptions.Size = new System.Drawing.Size(600, 90);
            this.labelEasyInstallationDescriptions.TabIndex = 3;
            // 
            // buttonExpertInstallation
            // 
            this.buttonExpertInstallation.Location = new System.Drawing.Point(12, 320);
            this.buttonExpertInstallation.Name = "buttonExpertInstallation";
            this.buttonExpertInstallation.Size = new System.Drawing.Size(600, 60);
            this.buttonExpertInstallation.TabIndex = 4;
            this.buttonExpertInstallation.UseVisualStyleBackColor = true;
            this.buttonExpertInstallation.Click += new System.EventHandler(this.buttonExpertInstallation_Click);
            // 
            // panelNoMT4Page
            // 
            this.panelNoMT4Page.Controls.Add(this.labelNoMT4Found);
            this.panelNoMT4Page.Controls.Add(this.buttonIHavePortableInstallations);
            this.panelNoMT4Page.Controls.Add(this.buttonTellMeHowToGetMT4);
            this.panelNoMT4Page.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNoMT4Page.Location = new System.Drawing.Point(0, 0);
            this.panelNoMT4Page.Name = "panelNoMT4Page";
            this.panelNoMT4Page.Size = new System.Drawing.Size(624, 441);
            this.panelNoMT4Page.TabIndex = 1;
            // 
            // labelNoMT4Found
            // 
            this.labelNoMT4Found.Location = new System.Drawing.Point(12, 12);
            this.labelNoMT4Found.Name = "labelNoMT4Found";
            this.labelNoMT4Found.Size = new System.Drawing.Size(600, 120);
            this.labelNoMT4Found.TabIndex = 0;
            // 
            // buttonIHavePortableInstallations
            // 
            this.buttonIHavePortableInstallations.Location = new System.Drawing.Point(12, 150);
            this.buttonIHavePortableInstallations.Name = "buttonIHavePortableInstallations";
            this.buttonIHavePortableInstallations.Size = new System.Drawing.Size(600, 70);
            this.buttonIHavePortableInstallations.TabIndex = 1;
            this.buttonIHavePortableInstallations.UseVisualStyleBackColor = true;
            this.buttonIHavePortableInstallations.Click += new System.EventHandler(this.buttonIHavePortableInstallations_Click);
            // 
            // buttonTellMeHowToGetMT4
            // 
            this.buttonTellMeHowToGetMT4.Location = new System.Drawing.Point(12, 240);
            this.buttonTellMeHowToGetMT4.Name = "buttonTellMeHowToGetMT4";
            this.buttonTellMeHowToGetMT4.Size = new System.Drawing.Size(600, 70);
            this.buttonTellMeHowToGetMT4.TabIndex = 2;
            this.buttonTellMeHowToGetMT4.UseVisualStyleBackColor = true;
            this.buttonTellMeHowToGetMT4.Click += new System.EventHandler(this.buttonTellMeHowToGetMT4_Click);
            // 
            // panelListPage
            // 
            this.panelListPage.Controls.Add(this.label1);
            this.panelListPage.Controls.Add(this.listView1);
            this.panelListPage.Controls.Add(this.buttonSelectAll);
            this.panelListPage.Controls.Add(this.buttonUnselectAll);
            this.panelListPage.Controls.Add(this.buttonManuallyAddAnotherInstallation);
            this.panelListPage.Controls.Add(this.buttonInstall);
            this.panelListPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListPage.Location = new System.Drawing.Point(0, 0);
            this.panelListPage.Name = "panelListPage";
            this.panelListPage.Size = new System.Drawing.Size(624, 441);
            this.panelListPage.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 32);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(600, 240);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 440;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 120;
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(12, 278);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(120, 28);
            this.buttonSelectAll.TabIndex = 2;
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonUnselectAll
            // 
            this.buttonUnselectAll.Location = new System.Drawing.Point(138, 278);
            this.buttonUnselectAll.Name = "buttonUnselectAll";
            this.buttonUnselectAll.Size = new System.Drawing.Size(120, 28);
            this.buttonUnselectAll.TabIndex = 3;
            this.buttonUnselectAll.UseVisualStyleBackColor = true;
            this.buttonUnselectAll.Click += new System.EventHandler(this.buttonUnselectAll_Click);
            // 
            // buttonManuallyAddAnotherInstallation
            // 
            this.buttonManuallyAddAnotherInstallation.Location = new System.Drawing.Point(12, 312);
            this.buttonManuallyAddAnotherInstallation.Name = "buttonManuallyAddAnotherInstallation";
            this.buttonManuallyAddAnotherInstallation.Size = new System.Drawing.Size(600, 28);
            this.buttonManuallyAddAnotherInstallation.TabIndex = 4;
            this.buttonManuallyAddAnotherInstallation.UseVisualStyleBackColor = true;
            this.buttonManuallyAddAnotherInstallation.Click += new System.EventHandler(this.buttonManuallyAddAnotherInstallation_Click);
            // 
            // buttonInstall
            // 
            this.buttonInstall.Location = new System.Drawing.Point(12, 360);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(600, 60);
            this.buttonInstall.TabIndex = 5;
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // panelMT4IsRunningPage
            // 
            this.panelMT4IsRunningPage.Controls.Add(this.pictureBox2);
            this.panelMT4IsRunningPage.Controls.Add(this.label2);
            this.panelMT4IsRunningPage.Controls.Add(this.buttonIgnoreMt4Running);
            this.panelMT4IsRunningPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMT4IsRunningPage.Location = new System.Drawing.Point(0, 0);
            this.panelMT4IsRunningPage.Name = "panelMT4IsRunningPage";
            this.panelMT4IsRunningPage.Size = new System.Drawing.Size(624, 441);
            this.panelMT4IsRunningPage.TabIndex = 3;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Installer.Properties.Resources.ExclamationMark;
            this.pictureBox2.Location = new System.Drawing.Point(12, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(70, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(542, 120);
            this.label2.TabIndex = 1;
            // 
            // buttonIgnoreMt4Running
            // 
            this.buttonIgnoreMt4Running.Location = new System.Drawing.Point(12, 360);
            this.buttonIgnoreMt4Running.Name = "buttonIgnoreMt4Running";
            this.buttonIgnoreMt4Running.Size = new System.Drawing.Size(600, 60);
            this.buttonIgnoreMt4Running.TabIndex = 2;
            this.buttonIgnoreMt4Running.UseVisualStyleBackColor = true;
            this.buttonIgnoreMt4Running.Click += new System.EventHandler(this.buttonIgnoreMt4Running_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.panelInitialPage);
            this.Controls.Add(this.panelNoMT4Page);
            this.Controls.Add(this.panelListPage);
            this.Controls.Add(this.panelMT4IsRunningPage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panelInitialPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelNoMT4Page.ResumeLayout(false);
            this.panelListPage.ResumeLayout(false);
            this.panelListPage.PerformLayout();
            this.panelMT4IsRunningPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelInitialPage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelInstallMethodTitle;
        private System.Windows.Forms.Button buttonEasyInstallation;
        private System.Windows.Forms.Label labelEasyInstallationDescriptions;
        private System.Windows.Forms.Button buttonExpertInstallation;
        private System.Windows.Forms.Panel panelNoMT4Page;
        private System.Windows.Forms.Label labelNoMT4Found;
        private System.Windows.Forms.Button buttonIHavePortableInstallations;
        private System.Windows.Forms.Button buttonTellMeHowToGetMT4;
        private System.Windows.Forms.Panel panelListPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonUnselectAll;
        private System.Windows.Forms.Button buttonManuallyAddAnotherInstallation;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.Panel panelMT4IsRunningPage;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonIgnoreMt4Running;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
