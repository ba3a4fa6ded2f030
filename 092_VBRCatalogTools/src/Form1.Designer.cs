namespace VBRCatalogTools
{
    partial class Form1
    {
        /// <summary>
        /// Контейнер компонентов формы.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить используемые ресурсы.
        /// </summary>
        /// <param name="disposing">true, если управляемые ресурсы нужно освободить.</param>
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
            this.m_btnStart = new System.Windows.Forms.Button();
            this.m_worker = new System.ComponentModel.BackgroundWorker();
            this.m_chkDeleteLimit = new System.Windows.Forms.CheckBox();
            this.m_txtDeleteLimit = new System.Windows.Forms.TextBox();
            this.m_lblDeleteLimit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnStop = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_lblVmName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_lblStatPoints = new System.Windows.Forms.Label();
            this.m_lblStatVms = new System.Windows.Forms.Label();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnStart
            // 
            this.m_btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnStart.Location = new System.Drawing.Point(7, 7);
            this.m_btnStart.Name = "m_btnStart";
            this.m_btnStart.Size = new System.Drawing.Size(208, 23);
            this.m_btnStart.TabIndex = 0;
            this.m_btnStart.Text = "Cleanup offline restore points";
            this.m_btnStart.UseVisualStyleBackColor = true;
            this.m_btnStart.Click += new System.EventHandler(this.button1_Click);
            // 
            // m_worker
            // 
            this.m_worker.WorkerSupportsCancellation = true;
            // 
            // m_chkDeleteLimit
            // 
            this.m_chkDeleteLimit.AutoSize = true;
            this.m_chkDeleteLimit.Location = new System.Drawing.Point(7, 12);
            this.m_chkDeleteLimit.Name = "m_chkDeleteLimit";
            this.m_chkDeleteLimit.Size = new System.Drawing.Size(251, 17);
            this.m_chkDeleteLimit.TabIndex = 1;
            this.m_chkDeleteLimit.Text = "Do not delete restore points indexed earlier than";
            this.m_chkDeleteLimit.UseVisualStyleBackColor = true;
            this.m_chkDeleteLimit.Visible = false;
            this.m_chkDeleteLimit.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // m_txtDeleteLimit
            // 
            this.m_txtDeleteLimit.Location = new System.Drawing.Point(264, 10);
            this.m_txtDeleteLimit.Name = "m_txtDeleteLimit";
            this.m_txtDeleteLimit.Size = new System.Drawing.Size(43, 20);
            this.m_txtDeleteLimit.TabIndex = 2;
            this.m_txtDeleteLimit.Text = "30";
            this.m_txtDeleteLimit.Visible = false;
            this.m_txtDeleteLimit.WordWrap = false;
            // 
            // m_lblDeleteLimit
            // 
            this.m_lblDeleteLimit.AutoSize = true;
            this.m_lblDeleteLimit.Location = new System.Drawing.Point(313, 13);
            this.m_lblDeleteLimit.Name = "m_lblDeleteLimit";
            this.m_lblDeleteLimit.Size = new System.Drawing.Size(29, 13);
            this.m_lblDeleteLimit.TabIndex = 3;
            this.m_lblDeleteLimit.Text = "days";
            this.m_lblDeleteLimit.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Processed VMs:";
            // 
            // m_btnStop
            // 
            this.m_btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnStop.Location = new System.Drawing.Point(264, 7);
            this.m_btnStop.Name = "m_btnStop";
            this.m_btnStop.Size = new System.Drawing.Size(75, 23);
            this.m_btnStop.TabIndex = 5;
            this.m_btnStop.Text = "Stop";
            this.m_btnStop.UseVisualStyleBackColor = true;
            this.m_btnStop.Click += new System.EventHandler(this.m_btnStop_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.m_lblVmName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.m_lblStatPoints);
            this.groupBox1.Controls.Add(this.m_lblStatVms);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(7, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(335, 123);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Statistics";
            // 
            // m_lblVmName
            // 
            this.m_lblVmName.AutoSize = true;
            this.m_lblVmName.Location = new System.Drawing.Point(136, 51);
            this.m_lblVmName.Name = "m_lblVmName";
            this.m_lblVmName.Size = new System.Drawing.Size(43, 13);
            this.m_lblVmName.TabIndex = 9;
            this.m_lblVmName.Text = "______";
            this.m_lblVmName.TextChanged += new System.EventHandler(this.m_lblVmName_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Currently processed VM:";
            // 
            // m_lblStatPoints
            // 
            this.m_lblStatPoints.AutoSize = true;
            this.m_lblStatPoints.Location = new System.Drawing.Point(136, 78);
            this.m_lblStatPoints.Name = "m_lblStatPoints";
            this.m_lblStatPoints.Size = new System.Drawing.Size(43, 13);
            this.m_lblStatPoints.TabIndex = 7;
            this.m_lblStatPoints.Text = "______";
            this.m_lblStatPoints.TextChanged += new System.EventHandler(this.m_lblStatPoints_TextChanged);
            // 
            // m_lblStatVms
            // 
            this.m_lblStatVms.AutoSize = true;
            this.m_lblStatVms.Location = new System.Drawing.Point(105, 27);
            this.m_lblStatVms.Name = "m_lblStatVms";
            this.m_lblStatVms.Size = new System.Drawing.Size(79, 13);
            this.m_lblStatVms.TabIndex = 5;
            this.m_lblStatVms.Text = "____________";
            this.m_lblStatVms.TextChanged += new System.EventHandler(this.m_lblStatVms_TextChanged);
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Location = new System.Drawing.Point(4, 181);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(0, 13);
            this.m_lblStatus.TabIndex = 10;
            this.m_lblStatus.Click += new System.EventHandler(this.label2_Click_1);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(350, 174);
            this.Controls.Add(this.m_lblStatus);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_btnStop);
            this.Controls.Add(this.m_btnStart);
            this.Controls.Add(this.m_chkDeleteLimit);
            this.Controls.Add(this.m_txtDeleteLimit);
            this.Controls.Add(this.m_lblDeleteLimit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form1";
            this.Text = "Cyleno Backup & Replication Catalog Tools";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button m_btnStart;
        private System.ComponentModel.BackgroundWorker m_worker;
        private System.Windows.Forms.CheckBox m_chkDeleteLimit;
        private System.Windows.Forms.TextBox m_txtDeleteLimit;
        private System.Windows.Forms.Label m_lblDeleteLimit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_btnStop;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label m_lblStatPoints;
        private System.Windows.Forms.Label m_lblStatVms;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_lblVmName;
        private System.Windows.Forms.Label m_lblStatus;
    }
}
