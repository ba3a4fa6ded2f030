/*
 * Settings window for the VCplus service. On load it fills the connection fields from
 * vcplus_functions.VCGetConnectionDetails and reads the disk count, update frequency and sync flag
 * from HKEY_LOCAL_MACHINE\SOFTWARE\VCplus. Save writes those values back to the same key, and the
 * password goes through vcplus_functions.WritePasswordToRegistry. The hours and minutes spinners
 * are kept normalized to a total of at least one minute. Test calls MainService.Runupdate on the
 * UI thread.
 */
namespace VCplus_Control
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using VCplus_Control.My;

    [DesignerGenerated]
    public partial class Form1 : Form
    {
        /// <summary>
        /// Backing fields for the designer properties; the setters for Button1, Button2, TrackBar1,
        /// hours and minutes move their event handlers from the old control to the new one.
        /// </summary>
        [AccessedThroughProperty("Button1")]
        private Button _Button1;
        [AccessedThroughProperty("GroupBox1")]
        private GroupBox _GroupBox1;
        [AccessedThroughProperty("VCport")]
        private TextBox _VCport;
        [AccessedThroughProperty("Label2")]
        private Label _Label2;
        [AccessedThroughProperty("Label1")]
        private Label _Label1;
        [AccessedThroughProperty("VCserver")]
        private TextBox _VCserver;
        [AccessedThroughProperty("VCpassword")]
        private TextBox _VCpassword;
        [AccessedThroughProperty("Label3")]
        private Label _Label3;
        [AccessedThroughProperty("VCusername")]
        private TextBox _VCusername;
        [AccessedThroughProperty("text3")]
        private Label _text3;
        [AccessedThroughProperty("GroupBox2")]
        private GroupBox _GroupBox2;
        [AccessedThroughProperty("TrackBar1")]
        private TrackBar _TrackBar1;
        [AccessedThroughProperty("Label4")]
        private Label _Label4;
        [AccessedThroughProperty("showdisks")]
        private Label _showdisks;
        [AccessedThroughProperty("VCsync")]
        private CheckBox _VCsync;
        [AccessedThroughProperty("Label5")]
        private Label _Label5;
        [AccessedThroughProperty("Button2")]
        private Button _Button2;
        [AccessedThroughProperty("minutes2")]
        private Label _minutes2;
        [AccessedThroughProperty("minutes")]
        private NumericUpDown _minutes;
        [AccessedThroughProperty("Label7")]
        private Label _Label7;
        [AccessedThroughProperty("hours")]
        private NumericUpDown _hours;
        [AccessedThroughProperty("Label6")]
        private Label _Label6;
        [AccessedThroughProperty("log")]
        private ListBox _log;
        [AccessedThroughProperty("Label8")]
        private Label _Label8;
        [AccessedThroughProperty("Label9")]
        private Label _Label9;
        [AccessedThroughProperty("Label10")]
        private Label _Label10;

        [DebuggerNonUserCode]
        public Form1()
        {
            this.Load += new EventHandler(this.Form1_Load);
            // The control assignments in InitializeComponent go through those property setters,
            // which is how the Click, Scroll and ValueChanged handlers get attached.
            this.InitializeComponent();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            this.log.Items.Add("Trying to connect...");
            // Repaints the list at once so the message shows before the synchronous update call
            // holds the UI thread.
            this.log.Update();
            MainService.Runupdate();
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            MyProject.Computer.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "MaxDisks", (this.TrackBar1.Value));
            // Both spinners are combined into one minute count, e.g. 1 hour 30 minutes gives 90; a
            // total of 0 is stored as 1.
            int totalMinutes = Convert.ToInt32(decimal.Add(decimal.Multiply(this.hours.Value, 60M), this.minutes.Value));
            if (totalMinutes < 1)
                totalMinutes = 1;
            MyProject.Computer.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "Frequency", totalMinutes);
            MyProject.Computer.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "Username", (object)this.VCusername.Text);
            MyProject.Computer.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "VCServer", (object)this.VCserver.Text);
            MyProject.Computer.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "Port", (object)this.VCport.Text);
            // The password is not written with SetValue like the other fields; the helper does the
            // storing.
            vcplus_functions.WritePasswordToRegistry(this.VCpassword.Text);
            // The checkbox is stored as the integer 1 or 0, which Form1_Load reads back.
            if (this.VCsync.Checked)
                MyProject.Computer.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "SyncDisplayName_and_HostName", 1);
            else
                MyProject.Computer.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "SyncDisplayName_and_HostName", 0);
            this.log.Items.Add("Settings saved");
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            VCConnectionDetails vCharonVCConnectionDetails = vcplus_functions.VCGetConnectionDetails();
            VCserver.Text = vCharonVCConnectionDetails.server;
            VCport.Text = vCharonVCConnectionDetails.port;
            VCusername.Text = vCharonVCConnectionDetails.username;
            VCpassword.Text = vCharonVCConnectionDetails.password;
            // A missing value comes back as null, which Conversions.ToInteger turns into 0.
            int maxDisks = Conversions.ToInteger(MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "MaxDisks", null));
            int totalMinutes = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(MyProject.Computer.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\VCplus\", "Frequency", null)));
            // A missing or zero frequency falls back to 5 minutes for display.
            if (totalMinutes < 1)
                totalMinutes = 5;
            // The total is split back into spinner values, e.g. 125 gives 2 hours and 5 minutes.
            this.hours.Value = new decimal(Conversion.Int(totalMinutes / 60d));
            this.minutes.Value = new decimal(totalMinutes % 60);
            // Any stored value other than 1, including a missing one, leaves the box unchecked.
            int syncSetting = Conversions.ToInteger(MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\VCplus\\", "SyncDisplayName_and_HostName", null));
            if (syncSetting == 1)
                this.VCsync.Checked = true;
            else
                this.VCsync.Checked = false;
            // A result of 0 keeps the designer default of 3 disks.
            if (maxDisks > 0)
                this.TrackBar1.Value = maxDisks;
            this.showdisks.Text = Conversions.ToString(this.TrackBar1.Value);
        }

        /// <summary>
        /// Writing Value again from inside this handler raises ValueChanged once more. That second
        /// pass computes the same numbers, so no further change event follows. Lowering minutes to
        /// 0 while hours is 0 gives a total of 0, which is clamped to 1 and puts minutes back at 1.
        /// </summary>
        private void hours_ValueChanged(object sender, EventArgs e)
        {
            int totalMinutes = Convert.ToInt32(decimal.Add(decimal.Multiply(this.hours.Value, 60M), this.minutes.Value));
            if (totalMinutes < 1)
                totalMinutes = 1;
            this.hours.Value = new decimal(Conversion.Int(totalMinutes / 60d));
            this.minutes.Value = new decimal(totalMinutes % 60);
        }

        /// <summary>
        /// Same normalization as hours_ValueChanged. Minutes tops out at 59, so in practice this
        /// only enforces the one-minute floor.
        /// </summary>
        private void minutes_ValueChanged(object sender, EventArgs e)
        {
            int totalMinutes = Convert.ToInt32(decimal.Add(decimal.Multiply(this.hours.Value, 60M), this.minutes.Value));
            if (totalMinutes < 1)
                totalMinutes = 1;
            this.hours.Value = new decimal(Conversion.Int(totalMinutes / 60d));
            this.minutes.Value = new decimal(totalMinutes % 60);
        }

        /// <summary>
        /// Keeps the number label in step with the slider.
        /// </summary>
        private void TrackBar1_Scroll(object sender, EventArgs e)
        {
            this.showdisks.Text = Conversions.ToString(TrackBar1.Value);
        }
    }
}
