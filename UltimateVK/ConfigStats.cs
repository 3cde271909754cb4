/*
 * A Windows Forms dialog that shows antivirus definition statistics. On load it has the shared
 * UVKGlobals object reload its settings, then fills four text boxes: the configured definition
 * file path, the number of definitions in that file, the stored file count, and a total summed
 * over the uvk*.txt files in the msf subfolder. MyUVKGlobal must be set before the form is shown,
 * because the Load handler uses it at once.
 */
namespace UltimateVK
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class ConfigStats : Form
    {
        private TextBox txtNumUVKAVDFiles;
        private Label lblCurAntivirusDefFile;
        private TextBox txtCurAntivirusDefFile;
        private Label lblNumUVKAVDFiles;
        private Label lblTotalNumAVDefsInFile;
        private TextBox txtTotalNumAVDefsInFile;
        private Label lblTotalNumUVKAntivirusDefs;
        private TextBox txtTotalNumUVKAntivirusDefs;
        private PinkieControls.ButtonXP btnClose;
        /// <summary>
        /// Settings object supplied by the caller through MyUVKGlobal; it stays null until set.
        /// </summary>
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
            this.lblCurAntivirusDefFile = new Label();
            this.txtCurAntivirusDefFile = new TextBox();
            this.lblNumUVKAVDFiles = new Label();
            this.lblTotalNumAVDefsInFile = new Label();
            this.txtTotalNumAVDefsInFile = new TextBox();
            this.lblTotalNumUVKAntivirusDefs = new Label();
            this.txtTotalNumUVKAntivirusDefs = new TextBox();
            this.btnClose = new PinkieControls.ButtonXP();
            this.SuspendLayout();
            this.txtNumUVKAVDFiles.BackColor = SystemColors.Menu;
            this.txtNumUVKAVDFiles.BorderStyle = BorderStyle.FixedSingle;
            this.txtNumUVKAVDFiles.Location = new Point(248, 47);
            this.txtNumUVKAVDFiles.Name = "txtNumUVKAVDFiles";
            this.txtNumUVKAVDFiles.Size = new Size(32, 20);
            this.txtNumUVKAVDFiles.TabIndex = 35;
            this.txtNumUVKAVDFiles.TextChanged += new EventHandler(this.txtNumUVKAVDFiles_TextChanged);
            this.lblCurAntivirusDefFile.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblCurAntivirusDefFile.Location = new Point(12, 19);
            this.lblCurAntivirusDefFile.Name = "lblCurAntivirusDefFile";
            this.lblCurAntivirusDefFile.Size = new Size(163, 17);
            this.lblCurAntivirusDefFile.TabIndex = 55;
            this.lblCurAntivirusDefFile.Text = "Current AntiVirus Definition File:";
            this.lblCurAntivirusDefFile.Click += new EventHandler(this.lblCurAntivirusDefFile_Click);
            this.txtCurAntivirusDefFile.Location = new Point(248, 12);
            this.txtCurAntivirusDefFile.Name = "txtCurAntivirusDefFile";
            this.txtCurAntivirusDefFile.Size = new Size(364, 20);
            this.txtCurAntivirusDefFile.TabIndex = 56;
            this.lblNumUVKAVDFiles.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblNumUVKAVDFiles.Location = new Point(12, 53);
            this.lblNumUVKAVDFiles.Name = "lblNumUVKAVDFiles";
            this.lblNumUVKAVDFiles.Size = new Size(175, 17);
            this.lblNumUVKAVDFiles.TabIndex = 57;
            this.lblNumUVKAVDFiles.Text = "Total Num Antivirus Definition Files:";
            this.lblNumUVKAVDFiles.Click += new EventHandler(this.lblNumUVKAVDFiles_Click);
            this.lblTotalNumAVDefsInFile.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTotalNumAVDefsInFile.Location = new Point(12, 86);
            this.lblTotalNumAVDefsInFile.Name = "lblTotalNumAVDefsInFile";
            this.lblTotalNumAVDefsInFile.Size = new Size(203, 36);
            this.lblTotalNumAVDefsInFile.TabIndex = 58;
            this.lblTotalNumAVDefsInFile.Text = "Total Num Antivirus Definitions in this file:";
            this.lblTotalNumAVDefsInFile.Click += new EventHandler(this.lblTotalNumAVDefsInFile_Click);
            this.txtTotalNumAVDefsInFile.BackColor = SystemColors.Menu;
            this.txtTotalNumAVDefsInFile.BorderStyle = BorderStyle.FixedSingle;
            this.txtTotalNumAVDefsInFile.Location = new Point(248, 82);
            this.txtTotalNumAVDefsInFile.Name = "txtTotalNumAVDefsInFile";
            this.txtTotalNumAVDefsInFile.Size = new Size(32, 20);
            this.txtTotalNumAVDefsInFile.TabIndex = 59;
            this.txtTotalNumAVDefsInFile.TextChanged += new EventHandler(this.txtTotalNumAVDefsInFile_TextChanged);
            this.lblTotalNumUVKAntivirusDefs.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTotalNumUVKAntivirusDefs.Location = new Point(12, 123);
            this.lblTotalNumUVKAntivirusDefs.Name = "lblTotalNumUVKAntivirusDefs";
            this.lblTotalNumUVKAntivirusDefs.Size = new Size(231, 36);
            this.lblTotalNumUVKAntivirusDefs.TabIndex = 60;
            this.lblTotalNumUVKAntivirusDefs.Text = "Total Num Antivirus Definitions Covered in UVK:";
            this.lblTotalNumUVKAntivirusDefs.Click += new EventHandler(this.lblTotalNumUVKAntivirusDefs_Click);
            this.txtTotalNumUVKAntivirusDefs.BackColor = SystemColors.Menu;
            this.txtTotalNumUVKAntivirusDefs.BorderStyle = BorderStyle.FixedSingle;
            this.txtTotalNumUVKAntivirusDefs.Location = new Point(248, 119);
            this.txtTotalNumUVKAntivirusDefs.Name = "txtTotalNumUVKAntivirusDefs";
            this.txtTotalNumUVKAntivirusDefs.Size = new Size(32, 20);
            this.txtTotalNumUVKAntivirusDefs.TabIndex = 61;
            this.txtTotalNumUVKAntivirusDefs.TextChanged += new EventHandler(this.txtTotalNumUVKAntivirusDefs_TextChanged);
            this.btnClose.BackColor = Color.FromArgb(0, 255, 255, 255);
            this.btnClose.DefaultScheme = true;
            this.btnClose.DialogResult = DialogResult.None;
            this.btnClose.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnClose.Hint = "";
            this.btnClose.Location = new Point(225, 210);
            this.btnClose.Name = "btnClose";
            this.btnClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnClose.Size = new Size(110, 32);
            this.btnClose.TabIndex = 62;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(630, 273);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtTotalNumUVKAntivirusDefs);
            this.Controls.Add(this.lblTotalNumUVKAntivirusDefs);
            this.Controls.Add(this.txtTotalNumAVDefsInFile);
            this.Controls.Add(this.lblTotalNumAVDefsInFile);
            this.Controls.Add(this.lblNumUVKAVDFiles);
            this.Controls.Add(this.txtCurAntivirusDefFile);
            this.Controls.Add(this.lblCurAntivirusDefFile);
            this.Controls.Add(this.txtNumUVKAVDFiles);
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = "ConfigStats";
            this.Text = "ConfigStats";
            this.Load += new EventHandler(this.ConfigStats_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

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

        /// <summary>
        /// Settings are reloaded first so that g_strCfgFilePath and g_iNumAVDFiles are current
        /// before they are displayed.
        /// </summary>
        private void ConfigStats_Load(object sender, EventArgs e)
        {
            this.oGlobals.fnLoadAppSettings();
            this.txtCurAntivirusDefFile.Text = this.oGlobals.g_strCfgFilePath;
            this.txtTotalNumAVDefsInFile.Text = this.oGlobals.fnCountNumAntivirusDefinitionsInFile(this.oGlobals.g_strCfgFilePath).ToString();
            this.txtNumUVKAVDFiles.Text = this.oGlobals.g_iNumAVDFiles.ToString();
            this.txtTotalNumUVKAntivirusDefs.Text = this.fnCountTotalAntiVirusDefinitionsInAllFiles().ToString();
        }

        /// <summary>
        /// Adds up fnCountNumAntivirusDefinitionsInFile over each uvk*.txt file in the
        /// application's msf folder; for example, files holding 10, 20 and 5 definitions give 35.
        /// No matching files gives 0. Any exception is swallowed, returning whatever was summed
        /// before it.
        /// </summary>
        public int fnCountTotalAntiVirusDefinitionsInAllFiles()
        {
            int numFiles = 1;
            string folderPath = this.oGlobals.g_strAppPath + "\\msf";
            int total = 0;
            try
            {
                DirectoryInfo folder = new DirectoryInfo(folderPath);
                numFiles = folder.GetFiles("uvk*.txt").GetLength(0);
                if (numFiles > 0)
                {
                    for (int i = 0; i < numFiles; i++)
                    {
                        total += this.MyUVKGlobal.fnCountNumAntivirusDefinitionsInFile(this.oGlobals.g_strAppPath + "\\msf\\" + folder.GetFiles("uvk*.txt")[i].Name);
                    }
                }
            }
            catch (Exception)
            {
            }
            return total;
        }

        /// <summary>
        /// These empty handlers are wired only in InitializeComponent; deleting one means deleting
        /// its subscription there too.
        /// </summary>
        private void lblCurAntivirusDefFile_Click(object sender, EventArgs e)
        {
        }

        private void txtTotalNumUVKAntivirusDefs_TextChanged(object sender, EventArgs e)
        {
        }

        private void lblTotalNumUVKAntivirusDefs_Click(object sender, EventArgs e)
        {
        }

        private void txtTotalNumAVDefsInFile_TextChanged(object sender, EventArgs e)
        {
        }

        private void lblTotalNumAVDefsInFile_Click(object sender, EventArgs e)
        {
        }

        private void lblNumUVKAVDFiles_Click(object sender, EventArgs e)
        {
        }

        private void txtNumUVKAVDFiles_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The button's DialogResult is None, so the form closes only through this call.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
