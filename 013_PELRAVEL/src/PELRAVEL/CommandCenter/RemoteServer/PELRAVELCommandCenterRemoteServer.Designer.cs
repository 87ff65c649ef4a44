namespace PELRAVEL.CommandCenter.RemoteServer
{
    partial class PELRAVELCommandCenterRemoteServer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PELRAVELCommandCenterRemoteServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PELRAVELCommandCenterRemoteServer";
            this.ShowInTaskbar = false;
            this.Text = "PELRAVEL Command Center Remote Server";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PELRAVELCommandCenterRemoteServer_FormClosing);
            this.Load += new System.EventHandler(this.PELRAVELCommandCenterRemoteServer_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
