/*
 * A Windows Forms dialog lists the Windows services that are running and stops the one the user
 * picks. The list box is filled when the form is built and again after each successful stop, and
 * the services field keeps the full snapshot from that refresh. The Shutdown handler passes the
 * selected name to StopService, which runs sc stop, checks its exit code and then waits for the
 * service to reach Stopped. Any exception from that path is shown in a UVKMessage dialog in place
 * of the success message. Static helpers look a service up by name, ignoring case, and can start
 * it or report whether it is installed or running.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.ServiceProcess;

namespace UltimateVK
{
    public class ManualServiceShutdown : Form
    {
        /// <summary>
        /// Holds every service from the last refresh, running or not, so an index into this array
        /// is not a list box index.
        /// </summary>
        public ServiceController[] services;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstServices;
        private PinkieControls.ButtonXP btnShutdown;
        private PinkieControls.ButtonXP btnExit;
        private System.ComponentModel.IContainer components = null;

        public ManualServiceShutdown()
        {
            InitializeComponent();
            // The list is filled here, before the form is first shown.
            fnRefreshList();
        }
        private void fnRefreshList()
        {
            lstServices.Items.Clear();
            services = ServiceController.GetServices();
            for (int i = 0; i < services.Length; i++)
            {

                if (services[i].Status == ServiceControllerStatus.Running)
                {
                    lstServices.Items.Add(services[i].ServiceName);
                }
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        public static ServiceController GetService(string serviceName)
        {
            var services = ServiceController.GetServices();
            // Matches on the service name, not the display name, and ignores case, so "spooler"
            // finds "Spooler". Returns null when nothing matches.
            return services.FirstOrDefault(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// This method checks if a specific windows service is running.
        /// </summary>
        /// <param name="serviceName">Name of the service we are checking for.</param>
        public static bool IsServiceRunning(string serviceName)
        {
            ServiceControllerStatus status;
            // The loop polls up to 30 times, 100 ms apart, with a fresh controller each pass. A
            // pending service therefore gets about 3 seconds to settle at Stopped or Running, and
            // one still pending after the last pass yields false.
            uint i = 0;
            do
            {
                var service = GetService(serviceName);
                // A service that vanishes mid-poll counts as not running.
                if (service == null)
                    return false;
                System.Threading.Thread.Sleep(100);
                status = service.Status;
                if (status == ServiceControllerStatus.Stopped ||
                    status == ServiceControllerStatus.Running)
                    break;
            } while (++i < 30);
            return status == ServiceControllerStatus.Running;
        }

        /// <summary>
        /// This method checking if a specific windows service is installed.
        /// </summary>
        /// <param name="serviceName">Name of the service we are checking for.</param>
        public static bool IsServiceInstalled(string serviceName)
        {
            return GetService(serviceName) != null;
        }

        /// <summary>
        /// This method starts a specific windows service
        /// </summary>
        /// <param name="serviceName">The name of the service that we are going to start.</param>
        public static void StartService(string serviceName)
        {
            var service = GetService(serviceName);
            // An unknown name is ignored rather than reported.
            if (service == null)
                return;

            // The service is given 30 seconds to report Running; past that WaitForStatus throws a
            // TimeoutException to the caller.
            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// This method stops a specific windows service.
        /// </summary>
        /// <param name="serviceName">The name of the service that we are going to stop.</param>
        public static void StopService(string serviceName)
        {
            // Stopping goes through the sc tool. A stop that sc refuses throws, and an accepted one
            // is given 30 seconds to reach Stopped before WaitForStatus throws.
            using (var process = new Process())
            {
                process.EnableRaisingEvents = false;
                process.StartInfo.FileName = "sc";
                // Quoting keeps a name that contains spaces together as one argument to sc.
                process.StartInfo.Arguments = "stop \"" + serviceName + "\"";
                process.Start();
                // This blocks the caller, which is the UI thread when called from the Shutdown
                // button, until sc exits.
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("sc stop " + serviceName + " failed with exit code " + process.ExitCode + ".");
            }
            // If the service can no longer be found after sc, the wait is skipped.
            var service = GetService(serviceName);
            if (service != null)
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
        }
        private void btnShutdown_Click(object sender, EventArgs e)
        {
            int tSelectedIndex = 0;
            // SelectedIndex is -1 when no item is selected.
            tSelectedIndex = lstServices.SelectedIndex;
            // Nothing is done while no service is selected.
            if (tSelectedIndex < 0)
                return;
            string tStrService = "";
            tStrService = lstServices.SelectedItem.ToString();
            try
            {
                StopService(tStrService);
                UVKMessage tMsg = new UVKMessage();
                // The message is shown once the service has stopped.
                tMsg.MyMessage = tStrService + " was shut down successfully.";
                tMsg.ShowDialog();
                // The refresh drops the stopped service from the list. On failure it is skipped,
                // so the list stays as it was.
                fnRefreshList();
                
            }
            catch (Exception tx)
            {
                UVKMessage tMsg = new UVKMessage();
                // ToString gives the exception type, message and stack trace, not only the
                // message.
                tMsg.MyMessage = tx.ToString();
                tMsg.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualServiceShutdown));
            this.label1 = new System.Windows.Forms.Label();
            this.lstServices = new System.Windows.Forms.ListBox();
            this.btnShutdown = new PinkieControls.ButtonXP();
            this.btnExit = new PinkieControls.ButtonXP();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select a service to shut down:";
            // 
            // lstServices
            // 
            this.lstServices.FormattingEnabled = true;
            this.lstServices.Location = new System.Drawing.Point(53, 49);
            this.lstServices.Name = "lstServices";
            this.lstServices.Size = new System.Drawing.Size(297, 225);
            this.lstServices.TabIndex = 1;
            // 
            // btnShutdown
            // 
            this.btnShutdown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnShutdown.DefaultScheme = true;
            this.btnShutdown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnShutdown.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShutdown.Hint = "";
            this.btnShutdown.Location = new System.Drawing.Point(127, 287);
            this.btnShutdown.Name = "btnShutdown";
            this.btnShutdown.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnShutdown.Size = new System.Drawing.Size(64, 30);
            this.btnShutdown.TabIndex = 36;
            this.btnShutdown.Text = "&Shutdown";
            this.btnShutdown.Click += new System.EventHandler(this.btnShutdown_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnExit.DefaultScheme = true;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Hint = "";
            this.btnExit.Location = new System.Drawing.Point(212, 287);
            this.btnExit.Name = "btnExit";
            this.btnExit.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnExit.Size = new System.Drawing.Size(64, 30);
            this.btnExit.TabIndex = 37;
            this.btnExit.Text = "E&xit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // ManualServiceShutdown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(406, 351);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnShutdown);
            this.Controls.Add(this.lstServices);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManualServiceShutdown";
            this.Text = "ManualServiceShutdown";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
