using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using VCplus_Control.My;
using System.Windows;


namespace VCplus_Control
{
    public partial class Form1 : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Button1 = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.VCserver = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.VCport = new System.Windows.Forms.TextBox();
            this.text3 = new System.Windows.Forms.Label();
            this.VCusername = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.VCpassword = new System.Windows.Forms.TextBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.TrackBar1 = new System.Windows.Forms.TrackBar();
            this.showdisks = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.VCsync = new System.Windows.Forms.CheckBox();
            this.Button2 = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.hours = new System.Windows.Forms.NumericUpDown();
            this.Label7 = new System.Windows.Forms.Label();
            this.minutes2 = new System.Windows.Forms.Label();
            this.minutes = new System.Windows.Forms.NumericUpDown();
            this.log = new System.Windows.Forms.ListBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.TrackBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.hours).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.minutes).BeginInit();
            this.SuspendLayout();
            //
            //Button1
            //
            this.Button1.Location = new System.Drawing.Point(272, 380);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(115, 34);
            this.Button1.TabIndex = 0;
            this.Button1.Text = "Test";
            this.Button1.UseVisualStyleBackColor = true;
            //
            //GroupBox1
            //
            this.GroupBox1.Controls.Add(this.VCpassword);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.VCusername);
            this.GroupBox1.Controls.Add(this.text3);
            this.GroupBox1.Controls.Add(this.VCport);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.VCserver);
            this.GroupBox1.Location = new System.Drawing.Point(12, 66);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(375, 159);
            this.GroupBox1.TabIndex = 2;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "VCplus Connection Settings";
            //
            //VCserver
            //
            this.VCserver.Location = new System.Drawing.Point(143, 31);
            this.VCserver.Name = "VCserver";
            this.VCserver.Size = new System.Drawing.Size(210, 20);
            this.VCserver.TabIndex = 0;
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(6, 34);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(131, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "VC Server IP or Hostname";
            //
            //Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(6, 61);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(76, 13);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "VC Server port";
            //
            //VCport
            //
            this.VCport.Location = new System.Drawing.Point(143, 58);
            this.VCport.Name = "VCport";
            this.VCport.Size = new System.Drawing.Size(41, 20);
            this.VCport.TabIndex = 3;
            //
            //text3
            //
            this.text3.AutoSize = true;
            this.text3.Location = new System.Drawing.Point(6, 96);
            this.text3.Name = "text3";
            this.text3.Size = new System.Drawing.Size(55, 13);
            this.text3.TabIndex = 4;
            this.text3.Text = "Username";
            //
            //VCusername
            //
            this.VCusername.Location = new System.Drawing.Point(143, 96);
            this.VCusername.Name = "VCusername";
            this.VCusername.Size = new System.Drawing.Size(210, 20);
            this.VCusername.TabIndex = 5;
            //
            //Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(6, 123);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(53, 13);
            this.Label3.TabIndex = 6;
            this.Label3.Text = "Password";
            //
            //VCpassword
            //
            this.VCpassword.Location = new System.Drawing.Point(143, 120);
            this.VCpassword.Name = "VCpassword";
            this.VCpassword.PasswordChar = '*';
            this.VCpassword.Size = new System.Drawing.Size(210, 20);
            this.VCpassword.TabIndex = 7;
            //
            //GroupBox2
            //
            this.GroupBox2.Controls.Add(this.minutes2);
            this.GroupBox2.Controls.Add(this.minutes);
            this.GroupBox2.Controls.Add(this.Label7);
            this.GroupBox2.Controls.Add(this.hours);
            this.GroupBox2.Controls.Add(this.Label6);
            this.GroupBox2.Controls.Add(this.VCsync);
            this.GroupBox2.Controls.Add(this.Label5);
            this.GroupBox2.Controls.Add(this.showdisks);
            this.GroupBox2.Controls.Add(this.TrackBar1);
            this.GroupBox2.Controls.Add(this.Label4);
            this.GroupBox2.Location = new System.Drawing.Point(12, 231);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(375, 136);
            this.GroupBox2.TabIndex = 3;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Settings";
            //
            //Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(6, 25);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(99, 13);
            this.Label4.TabIndex = 8;
            this.Label4.Text = "# of Disk Displayed";
            //
            //TrackBar1
            //
            this.TrackBar1.Location = new System.Drawing.Point(180, 19);
            this.TrackBar1.Maximum = 15;
            this.TrackBar1.Minimum = 1;
            this.TrackBar1.Name = "TrackBar1";
            this.TrackBar1.Size = new System.Drawing.Size(189, 42);
            this.TrackBar1.TabIndex = 9;
            this.TrackBar1.Value = 3;
            //
            //showdisks
            //
            this.showdisks.AutoSize = true;
            this.showdisks.Location = new System.Drawing.Point(135, 25);
            this.showdisks.Name = "showdisks";
            this.showdisks.Size = new System.Drawing.Size(13, 13);
            this.showdisks.TabIndex = 10;
            this.showdisks.Text = "..";
            //
            //Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(6, 67);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(201, 13);
            this.Label5.TabIndex = 11;
            this.Label5.Text = "Sync Display name to the VM DNS name";
            //
            //VCsync
            //
            this.VCsync.AutoSize = true;
            this.VCsync.Location = new System.Drawing.Point(224, 66);
            this.VCsync.Name = "VCsync";
            this.VCsync.Size = new System.Drawing.Size(15, 14);
            this.VCsync.TabIndex = 12;
            this.VCsync.UseVisualStyleBackColor = true;
            //
            //Button2
            //
            this.Button2.Location = new System.Drawing.Point(3, 380);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(134, 34);
            this.Button2.TabIndex = 4;
            this.Button2.Text = "Save Settings";
            this.Button2.UseVisualStyleBackColor = true;
            //
            //Label6
            //
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(6, 96);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(95, 13);
            this.Label6.TabIndex = 13;
            this.Label6.Text = "Update Frequency";
            //
            //hours
            //
            this.hours.Location = new System.Drawing.Point(163, 94);
            this.hours.Name = "hours";
            this.hours.Size = new System.Drawing.Size(44, 20);
            this.hours.TabIndex = 14;
            //
            //Label7
            //
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(213, 96);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(35, 13);
            this.Label7.TabIndex = 8;
            this.Label7.Text = "Hours";
            this.Label7.UseMnemonic = false;
            //
            //minutes2
            //
            this.minutes2.AutoSize = true;
            this.minutes2.Location = new System.Drawing.Point(303, 96);
            this.minutes2.Name = "minutes2";
            this.minutes2.Size = new System.Drawing.Size(44, 13);
            this.minutes2.TabIndex = 15;
            this.minutes2.Text = "Minutes";
            this.minutes2.UseMnemonic = false;
            //
            //minutes
            //
            this.minutes.Location = new System.Drawing.Point(253, 94);
            this.minutes.Maximum = new decimal(new int[] {
			59,
			0,
			0,
			0});
            this.minutes.Name = "minutes";
            this.minutes.Size = new System.Drawing.Size(44, 20);
            this.minutes.TabIndex = 16;
            this.minutes.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
            //
            //log
            //
            this.log.FormattingEnabled = true;
            this.log.Location = new System.Drawing.Point(12, 467);
            this.log.Name = "log";
            this.log.Size = new System.Drawing.Size(375, 121);
            this.log.TabIndex = 5;
            //
            //Label8
            //
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(19, 431);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(346, 13);
            this.Label8.TabIndex = 6;
            this.Label8.Text = "IMPORTANT: You have to restart the service to implement your settings";
            //
            //Label9
            //
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(18, 9);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(271, 13);
            this.Label9.TabIndex = 7;
            this.Label9.Text = "VCplus V1.00 beta    Written by: developer@example.com";
            //
            //Label10
            //
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(18, 33);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(137, 13);
            this.Label10.TabIndex = 8;
            this.Label10.Text = "http://www.product-site.example";
            //
            //Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 603);
            this.Controls.Add(this.Label10);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.log);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.Button1);
            this.Name = "Form1";
            this.Text = "VCplus Control";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.TrackBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.hours).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.minutes).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal virtual System.Windows.Forms.Button Button1
        {
            get { return _Button1; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_Button1 != null)
                {
                    _Button1.Click -= Button1_Click;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += Button1_Click;
                }
            }
        }
        internal virtual System.Windows.Forms.GroupBox GroupBox1
        {
            get { return _GroupBox1; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox1 = value;
            }
        }
        internal virtual System.Windows.Forms.TextBox VCport
        {
            get { return _VCport; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _VCport = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label2
        {
            get { return _Label2; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label1
        {
            get { return _Label1; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }
        internal virtual System.Windows.Forms.TextBox VCserver
        {
            get { return _VCserver; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _VCserver = value;
            }
        }
        internal virtual System.Windows.Forms.TextBox VCpassword
        {
            get { return _VCpassword; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _VCpassword = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label3
        {
            get { return _Label3; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }
        internal virtual System.Windows.Forms.TextBox VCusername
        {
            get { return _VCusername; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _VCusername = value;
            }
        }
        internal virtual System.Windows.Forms.Label text3
        {
            get { return _text3; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _text3 = value;
            }
        }
        internal virtual System.Windows.Forms.GroupBox GroupBox2
        {
            get { return _GroupBox2; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox2 = value;
            }
        }
        internal virtual System.Windows.Forms.TrackBar TrackBar1
        {
            get { return _TrackBar1; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_TrackBar1 != null)
                {
                    _TrackBar1.Scroll -= TrackBar1_Scroll;
                }

                _TrackBar1 = value;
                if (_TrackBar1 != null)
                {
                    _TrackBar1.Scroll += TrackBar1_Scroll;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label4
        {
            get { return _Label4; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }
        internal virtual System.Windows.Forms.Label showdisks
        {
            get { return _showdisks; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _showdisks = value;
            }
        }
        internal virtual System.Windows.Forms.CheckBox VCsync
        {
            get { return _VCsync; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _VCsync = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label5
        {
            get { return _Label5; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label5 = value;
            }
        }
        internal virtual System.Windows.Forms.Button Button2
        {
            get { return _Button2; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_Button2 != null)
                {
                    _Button2.Click -= Button2_Click;
                }

                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += Button2_Click;
                }
            }
        }
        internal virtual System.Windows.Forms.Label minutes2
        {
            get { return _minutes2; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _minutes2 = value;
            }
        }
        internal virtual System.Windows.Forms.NumericUpDown minutes
        {
            get { return _minutes; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_minutes != null)
                {
                    _minutes.ValueChanged -= minutes_ValueChanged;
                }

                _minutes = value;
                if (_minutes != null)
                {
                    _minutes.ValueChanged += minutes_ValueChanged;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label7
        {
            get { return _Label7; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label7 = value;
            }
        }
        internal virtual System.Windows.Forms.NumericUpDown hours
        {
            get { return _hours; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_hours != null)
                {
                    _hours.ValueChanged -= hours_ValueChanged;
                }

                _hours = value;
                if (_hours != null)
                {
                    _hours.ValueChanged += hours_ValueChanged;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label6
        {
            get { return _Label6; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label6 = value;
            }
        }
        internal virtual System.Windows.Forms.ListBox log
        {
            get { return _log; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _log = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label8
        {
            get { return _Label8; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label8 = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label9
        {
            get { return _Label9; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label9 = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label10
        {
            get { return _Label10; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label10 = value;
            }
        }


    }
}
