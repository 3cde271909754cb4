namespace UltimateVK
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceProcess;
    using System.Windows.Forms;

    /// <summary>
    /// Read-only statistics window, filled once when it loads.
    /// </summary>
    public class ConfigStats : Form
    {
        private TextBox txtNumUVKAVDFiles;
        private Label lblUVKAVDFiles;
        private TextBox txtCurAntivirusDefFile;
        private Label label1;
        private Label label2;
        private TextBox txtTotalNumAVDefsInFile;
        private Label label3;
        private TextBox txtTotalNumUVKAntivirusDefs;
        private PinkieControls.ButtonXP btnClose;
        private UVKGlobals oGlobals;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigStats));
            this.txtNumUVKAVDFiles = new TextBox();
            this.lblUVKAVDFiles = new Label();
            this.txtCurAntivirusDefFile = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtTotalNumAVDefsInFile = new TextBox();
            this.label3 = new Label();
            this.txtTotalNumUVKAntivirusDefs = new TextBox();
            this.btnClose = new PinkieControls.ButtonXP();
            base.SuspendLayout();
            this.txtNumUVKAVDFiles.BackColor = SystemColors.Menu;
            this.txtNumUVKAVDFiles.BorderStyle = BorderStyle.FixedSingle;
            this.txtNumUVKAVDFiles.Location = new Point(0xf8, 0x2f);
            this.txtNumUVKAVDFiles.Name = "txtNumUVKAVDFiles";
            this.txtNumUVKAVDFiles.Size = new Size(0x20, 20);
            this.txtNumUVKAVDFiles.TabIndex = 0x23;
            this.txtNumUVKAVDFiles.TextChanged += new EventHandler(this.txtNumUVKAVDFiles_TextChanged);
            this.lblUVKAVDFiles.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblUVKAVDFiles.Location = new Point(12, 0x13);
            this.lblUVKAVDFiles.Name = "lblUVKAVDFiles";
            this.lblUVKAVDFiles.Size = new Size(0xa3, 0x11);
            this.lblUVKAVDFiles.TabIndex = 0x37;
            this.lblUVKAVDFiles.Text = "Current AntiVirus Definition File:";
            this.lblUVKAVDFiles.Click += new EventHandler(this.lblUVKAVDFiles_Click);
            this.txtCurAntivirusDefFile.Location = new Point(0xf8, 12);
            this.txtCurAntivirusDefFile.Name = "txtCurAntivirusDefFile";
            this.txtCurAntivirusDefFile.Size = new Size(0x16c, 20);
            this.txtCurAntivirusDefFile.TabIndex = 0x38;
            this.label1.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(12, 0x35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xaf, 0x11);
            this.label1.TabIndex = 0x39;
            this.label1.Text = "Total Num Antivirus Definition Files:";
            this.label1.Click += new EventHandler(this.label1_Click);
            this.label2.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(12, 0x56);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xcb, 0x24);
            this.label2.TabIndex = 0x3a;
            this.label2.Text = "Total Num Antivirus Definitions in this file:";
            this.label2.Click += new EventHandler(this.label2_Click);
            this.txtTotalNumAVDefsInFile.BackColor = SystemColors.Menu;
            this.txtTotalNumAVDefsInFile.BorderStyle = BorderStyle.FixedSingle;
            this.txtTotalNumAVDefsInFile.Location = new Point(0xf8, 0x52);
            this.txtTotalNumAVDefsInFile.Name = "txtTotalNumAVDefsInFile";
            this.txtTotalNumAVDefsInFile.Size = new Size(0x20, 20);
            this.txtTotalNumAVDefsInFile.TabIndex = 0x3b;
            this.txtTotalNumAVDefsInFile.TextChanged += new EventHandler(this.txtTotalNumAVDefsInFile_TextChanged);
            this.label3.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(12, 0x7b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0xe7, 0x24);
            this.label3.TabIndex = 60;
            this.label3.Text = "Total Num Antivirus Definitions Covered in UVK:";
            this.label3.Click += new EventHandler(this.label3_Click);
            this.txtTotalNumUVKAntivirusDefs.BackColor = SystemColors.Menu;
            this.txtTotalNumUVKAntivirusDefs.BorderStyle = BorderStyle.FixedSingle;
            this.txtTotalNumUVKAntivirusDefs.Location = new Point(0xf8, 0x77);
            this.txtTotalNumUVKAntivirusDefs.Name = "txtTotalNumUVKAntivirusDefs";
            this.txtTotalNumUVKAntivirusDefs.Size = new Size(0x20, 20);
            this.txtTotalNumUVKAntivirusDefs.TabIndex = 0x3d;
            this.txtTotalNumUVKAntivirusDefs.TextChanged += new EventHandler(this.txtTotalNumUVKAntivirusDefs_TextChanged);
            this.btnClose.BackColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            this.btnClose.DefaultScheme = true;
            this.btnClose.DialogResult = DialogResult.None;
            this.btnClose.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnClose.Hint = "";
            this.btnClose.Location = new Point(0xe1, 210);
            this.btnClose.Name = "btnClose";
            this.btnClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnClose.Size = new Size(110, 0x20);
            this.btnClose.TabIndex = 0x3e;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(630, 0x111);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.txtTotalNumUVKAntivirusDefs);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtTotalNumAVDefsInFile);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txtCurAntivirusDefFile);
            base.Controls.Add(this.lblUVKAVDFiles);
            base.Controls.Add(this.txtNumUVKAVDFiles);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "ConfigStats";
            this.Text = "ConfigStats";
            base.Load += new EventHandler(this.ConfigStats_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Shared settings object that the Load handler reads. It has no default.
        /// </summary>
        public UVKGlobals MyUVKGlobal
        {
            get
            {
                return this.oGlobals;
            }
            set
            {
                this.oGlobals = value;
            }
        }

        private IContainer components = null;

        public ConfigStats()
        {
            this.InitializeComponent();
        }

        private void ConfigStats_Load(object sender, EventArgs e)
        {
            // Settings are reloaded before reading the globals, so the fields below reflect the
            // current settings. MyUVKGlobal must be assigned before the form loads, or this call
            // throws.
            this.oGlobals.fnLoadAppSettings();
            this.txtCurAntivirusDefFile.Text = this.oGlobals.g_strCfgFilePath;
            this.txtTotalNumAVDefsInFile.Text = this.oGlobals.fnCountNumAntivirusDefinitionsInFile(this.oGlobals.g_strCfgFilePath).ToString();
            this.txtNumUVKAVDFiles.Text = this.oGlobals.g_iNumAVDFiles.ToString();
            this.txtTotalNumUVKAntivirusDefs.Text = this.fnCountTotalAntiVirusDefinitionsInAllFiles().ToString();
        }

        public int fnCountTotalAntiVirusDefinitionsInAllFiles()
        {
            int numFiles = 1;
            string folderPath = this.oGlobals.g_strAppPath + "\\msf";
            int total = 0;
            // Any exception, such as a missing msf folder or a file that cannot be read, ends
            // counting and returns the total reached so far. A missing folder gives 0.
            try
            {
                DirectoryInfo folder = new DirectoryInfo(folderPath);
                // Only files matching uvk*.txt directly inside msf are counted.
                numFiles = folder.GetFiles("uvk*.txt").GetLength(0);
                if (numFiles > 0)
                {
                    for (int i = 0; i < numFiles; i++)
                    {
                        // Adds each file's count. For example, three files holding 10, 25 and 5
                        // definitions give 45.
                        total += this.MyUVKGlobal.fnCountNumAntivirusDefinitionsInFile(this.oGlobals.g_strAppPath + "\\msf\\" + folder.GetFiles("uvk*.txt")[i].Name);
                    }
                }
            }
            catch (Exception)
            {
            }
            return total;
        }

        private void lblUVKAVDFiles_Click(object sender, EventArgs e)
        {
        }

        private void txtTotalNumUVKAntivirusDefs_TextChanged(object sender, EventArgs e)
        {
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        private void txtTotalNumAVDefsInFile_TextChanged(object sender, EventArgs e)
        {
        }

        private void label2_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void txtNumUVKAVDFiles_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
