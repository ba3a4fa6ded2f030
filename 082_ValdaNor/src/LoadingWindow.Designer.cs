namespace ValdaNor
{
    partial class LoadingWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingWindow));
            this.label_loadingMessage = new System.Windows.Forms.Label();
            this.pictureBox_time = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_time)).BeginInit();
            this.SuspendLayout();
            // Loading message
            this.label_loadingMessage.AutoSize = true;
            this.label_loadingMessage.Location = new System.Drawing.Point(50, 22);
            this.label_loadingMessage.Name = "label_loadingMessage";
            this.label_loadingMessage.Size = new System.Drawing.Size(274, 13);
            this.label_loadingMessage.TabIndex = 0;
            this.label_loadingMessage.Text = "Loading virtual disk partitions and volumes, please wait...";
            // Time clock image
            this.pictureBox_time.Image = global::ValdaNor.Properties.Resources.time_clock_icon;
            this.pictureBox_time.InitialImage = null;
            this.pictureBox_time.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_time.Name = "pictureBox_time";
            this.pictureBox_time.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_time.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_time.TabIndex = 1;
            this.pictureBox_time.TabStop = false;
            // Form properties
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 57);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox_time);
            this.Controls.Add(this.label_loadingMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadingWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Loading Virtual Disk";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_time)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_loadingMessage;
        private System.Windows.Forms.PictureBox pictureBox_time;
    }
}
