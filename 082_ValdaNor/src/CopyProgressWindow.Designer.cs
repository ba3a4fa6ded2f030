namespace ValdaNor
{
    partial class CopyProgressWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyProgressWindow));
            this.button_copyEnd = new System.Windows.Forms.Button();
            this.label_copyProgress = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.progressBar_copyProgress = new ValdaNor.PercentProgressBar();
            this.SuspendLayout();
            // 
            // button_copyEnd
            // 
            resources.ApplyResources(this.button_copyEnd, "button_copyEnd");
            this.button_copyEnd.Name = "button_copyEnd";
            this.button_copyEnd.UseVisualStyleBackColor = true;
            this.button_copyEnd.Click += new System.EventHandler(this.Button_copyEnd_Click);
            // 
            // label_copyProgress
            // 
            resources.ApplyResources(this.label_copyProgress, "label_copyProgress");
            this.label_copyProgress.Name = "label_copyProgress";
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // progressBar_copyProgress
            // 
            this.progressBar_copyProgress.CustomText = null;
            this.progressBar_copyProgress.DisplayStyle = ValdaNor.ProgressBarDisplayText.Percentage;
            resources.ApplyResources(this.progressBar_copyProgress, "progressBar_copyProgress");
            this.progressBar_copyProgress.Name = "progressBar_copyProgress";
            // 
            // CopyProgressWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.label_copyProgress);
            this.Controls.Add(this.button_copyEnd);
            this.Controls.Add(this.progressBar_copyProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyProgressWindow";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public PercentProgressBar progressBar_copyProgress;
        public System.Windows.Forms.Button button_copyEnd;
        public System.Windows.Forms.Label label_copyProgress;
        public System.Windows.Forms.Button button_cancel;
    }
}
