namespace Cyleno.Azure.Recovery
{
    partial class WelcomeCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Controls.CommandButton _cmdVbr;
        private Controls.CommandButton _cmdRecovery;
        private Controls.CommandButton _cmdCfg;
        private Controls.CommandButton _cmdHowTo;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._cmdHowTo = new Cyleno.Azure.Recovery.Controls.CommandButton();
            this._cmdVbr = new Cyleno.Azure.Recovery.Controls.CommandButton();
            this._cmdRecovery = new Cyleno.Azure.Recovery.Controls.CommandButton();
            this._cmdCfg = new Cyleno.Azure.Recovery.Controls.CommandButton();
            this.SuspendLayout();
            // 
            // _cmdHowTo
            // 
            this._cmdHowTo.BackColor = System.Drawing.Color.Transparent;
            this._cmdHowTo.Caption = "How To";
            this._cmdHowTo.CaptionFont = new System.Drawing.Font("Segoe UI Light", 21F);
            this._cmdHowTo.Description = "Learn the different ways of delivering your Cyleno backup files to this appliance" +
    ".";
            this._cmdHowTo.DescriptionFont = new System.Drawing.Font("Segoe UI Light", 12F);
            this._cmdHowTo.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this._cmdHowTo.ForeColor = System.Drawing.Color.White;
            this._cmdHowTo.HoverImage = null;
            this._cmdHowTo.Image = global::Cyleno.Azure.Recovery.Properties.Resources.Azure_How_to_64;
            this._cmdHowTo.ImageAling = System.Drawing.ContentAlignment.TopLeft;
            this._cmdHowTo.InactiveImage = null;
            this._cmdHowTo.Location = new System.Drawing.Point(3, 263);
            this._cmdHowTo.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this._cmdHowTo.Name = "_cmdHowTo";
            this._cmdHowTo.PassImage = null;
            this._cmdHowTo.Size = new System.Drawing.Size(386, 130);
            this._cmdHowTo.TabIndex = 3;
            this._cmdHowTo.Click += new System.EventHandler(this._cmdHowTo_Click);
            // 
            // _cmdVbr
            // 
            this._cmdVbr.BackColor = System.Drawing.Color.Transparent;
            this._cmdVbr.Caption = "Advanced Mode";
            this._cmdVbr.CaptionFont = new System.Drawing.Font("Segoe UI Light", 21F);
            this._cmdVbr.Description = "Switch to full Cyleno Backup && Replication management UI.";
            this._cmdVbr.DescriptionFont = new System.Drawing.Font("Segoe UI Light", 12F);
            this._cmdVbr.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this._cmdVbr.ForeColor = System.Drawing.Color.White;
            this._cmdVbr.HoverImage = null;
            this._cmdVbr.Image = global::Cyleno.Azure.Recovery.Properties.Resources.Azure_Advanced_mode_64;
            this._cmdVbr.ImageAling = System.Drawing.ContentAlignment.TopLeft;
            this._cmdVbr.InactiveImage = null;
            this._cmdVbr.Location = new System.Drawing.Point(3, 133);
            this._cmdVbr.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this._cmdVbr.Name = "_cmdVbr";
            this._cmdVbr.PassImage = null;
            this._cmdVbr.Size = new System.Drawing.Size(386, 130);
            this._cmdVbr.TabIndex = 2;
            this._cmdVbr.Click += new System.EventHandler(this._cmdVbr_Click);
            // 
            // _cmdRecovery
            // 
            this._cmdRecovery.BackColor = System.Drawing.Color.Transparent;
            this._cmdRecovery.Caption = "Restore";
            this._cmdRecovery.CaptionFont = new System.Drawing.Font("Segoe UI Light", 21F);
            this._cmdRecovery.Description = "Restore a physical computer or virtual machine from Cyleno backup file to Microso" +
    "ft Azure.";
            this._cmdRecovery.DescriptionFont = new System.Drawing.Font("Segoe UI Light", 12F);
            this._cmdRecovery.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this._cmdRecovery.ForeColor = System.Drawing.Color.White;
            this._cmdRecovery.HoverImage = null;
            this._cmdRecovery.Image = global::Cyleno.Azure.Recovery.Properties.Resources.Azure_VM_restore_64;
            this._cmdRecovery.ImageAling = System.Drawing.ContentAlignment.TopLeft;
            this._cmdRecovery.InactiveImage = null;
            this._cmdRecovery.Location = new System.Drawing.Point(3, 3);
            this._cmdRecovery.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this._cmdRecovery.Name = "_cmdRecovery";
            this._cmdRecovery.PassImage = null;
            this._cmdRecovery.Size = new System.Drawing.Size(386, 130);
            this._cmdRecovery.TabIndex = 0;
            this._cmdRecovery.Click += new System.EventHandler(this._cmdRecovery_Click);
            // 
            // _cmdCfg
            // 
            this._cmdCfg.BackColor = System.Drawing.Color.Transparent;
            this._cmdCfg.Caption = "Configuration";
            this._cmdCfg.CaptionFont = new System.Drawing.Font("Segoe UI Light", 21F);
            this._cmdCfg.Description = "Provide your subscription details so that we could make the required changes to y" +
    "our Azure subscription settings during the restore.";
            this._cmdCfg.DescriptionFont = new System.Drawing.Font("Segoe UI Light", 12F);
            this._cmdCfg.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this._cmdCfg.ForeColor = System.Drawing.Color.White;
            this._cmdCfg.HoverImage = null;
            this._cmdCfg.Image = global::Cyleno.Azure.Recovery.Properties.Resources.Azure_Configuration_64;
            this._cmdCfg.ImageAling = System.Drawing.ContentAlignment.TopLeft;
            this._cmdCfg.InactiveImage = null;
            this._cmdCfg.Location = new System.Drawing.Point(389, 3);
            this._cmdCfg.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this._cmdCfg.Name = "_cmdCfg";
            this._cmdCfg.PassImage = null;
            this._cmdCfg.Size = new System.Drawing.Size(386, 130);
            this._cmdCfg.TabIndex = 1;
            this._cmdCfg.Click += new System.EventHandler(this._cmdCfg_Click);
            // 
            // WelcomeCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(185)))), ((int)(((byte)(72)))));
            this.Controls.Add(this._cmdHowTo);
            this.Controls.Add(this._cmdVbr);
            this.Controls.Add(this._cmdRecovery);
            this.Controls.Add(this._cmdCfg);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "WelcomeCtrl";
            this.Size = new System.Drawing.Size(780, 400);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
