using Cyleno.Azure.Recovery.Controls;

namespace Cyleno.Azure.Recovery.Sources.Welcome.Controls
{
    partial class ControlBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip _toolTip;
        private CommandButton _cmdClose;
        private CommandButton _cmdMax;
        private CommandButton _cmdMin;
        private System.Windows.Forms.TableLayoutPanel _ctrlBox;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._cmdClose = new CommandButton();
            this._cmdMin = new CommandButton();
            this._cmdMax = new CommandButton();
            this._ctrlBox = new System.Windows.Forms.TableLayoutPanel();
            this._ctrlBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _toolTip
            // 
            this._toolTip.AutomaticDelay = 5000;
            // 
            // _cmdClose
            // 
            this._cmdClose.BackColor = System.Drawing.Color.Transparent;
            this._cmdClose.Caption = null;
            this._cmdClose.CaptionFont = null;
            this._cmdClose.Description = null;
            this._cmdClose.DescriptionFont = null;
            this._cmdClose.HoverImage = Properties.Resources.close_hover;
            this._cmdClose.Image = Properties.Resources.close;
            this._cmdClose.ImageAling = System.Drawing.ContentAlignment.MiddleCenter;
            this._cmdClose.InactiveImage = Properties.Resources.close_inactive;
            this._cmdClose.Location = new System.Drawing.Point(58, 0);
            this._cmdClose.Margin = new System.Windows.Forms.Padding(0);
            this._cmdClose.MaximumSize = new System.Drawing.Size(29, 22);
            this._cmdClose.MinimumSize = new System.Drawing.Size(29, 22);
            this._cmdClose.Name = "_cmdClose";
            this._cmdClose.PassImage = Properties.Resources.close_pass;
            this._cmdClose.Size = new System.Drawing.Size(29, 22);
            this._cmdClose.TabIndex = 2;
            this._cmdClose.TabStop = false;
            this._toolTip.SetToolTip(this._cmdClose, "Close");
            this._cmdClose.Click += new System.EventHandler(this._cmdClose_Click);
            // 
            // _cmdMin
            // 
            this._cmdMin.BackColor = System.Drawing.Color.Transparent;
            this._cmdMin.Caption = null;
            this._cmdMin.CaptionFont = null;
            this._cmdMin.Description = null;
            this._cmdMin.DescriptionFont = null;
            this._cmdMin.HoverImage = Properties.Resources.minimize_hover;
            this._cmdMin.Image = Properties.Resources.minimize;
            this._cmdMin.ImageAling = System.Drawing.ContentAlignment.MiddleCenter;
            this._cmdMin.InactiveImage = Properties.Resources.minimize_inactive;
            this._cmdMin.Location = new System.Drawing.Point(0, 0);
            this._cmdMin.Margin = new System.Windows.Forms.Padding(0);
            this._cmdMin.MaximumSize = new System.Drawing.Size(29, 22);
            this._cmdMin.MinimumSize = new System.Drawing.Size(29, 22);
            this._cmdMin.Name = "_cmdMin";
            this._cmdMin.PassImage = Properties.Resources.minimize_pass;
            this._cmdMin.Size = new System.Drawing.Size(29, 22);
            this._cmdMin.TabIndex = 0;
            this._cmdMin.TabStop = false;
            this._toolTip.SetToolTip(this._cmdMin, "Minimize");
            this._cmdMin.Click += new System.EventHandler(this._cmdMin_Click);
            // 
            // _cmdMax
            // 
            this._cmdMax.BackColor = System.Drawing.Color.Transparent;
            this._cmdMax.Caption = null;
            this._cmdMax.CaptionFont = null;
            this._cmdMax.Description = null;
            this._cmdMax.DescriptionFont = null;
            this._cmdMax.HoverImage = Properties.Resources.maximize_hover;
            this._cmdMax.Image = Properties.Resources.maximize;
            this._cmdMax.ImageAling = System.Drawing.ContentAlignment.MiddleCenter;
            this._cmdMax.InactiveImage = Properties.Resources.maximize_inactive;
            this._cmdMax.Location = new System.Drawing.Point(29, 0);
            this._cmdMax.Margin = new System.Windows.Forms.Padding(0);
            this._cmdMax.MaximumSize = new System.Drawing.Size(29, 22);
            this._cmdMax.MinimumSize = new System.Drawing.Size(29, 22);
            this._cmdMax.Name = "_cmdMax";
            this._cmdMax.PassImage = Properties.Resources.maximize_pass;
            this._cmdMax.Size = new System.Drawing.Size(29, 22);
            this._cmdMax.TabIndex = 1;
            this._cmdMax.TabStop = false;
            this._toolTip.SetToolTip(this._cmdMax, "Maximize");
            this._cmdMax.Click += new System.EventHandler(this._cmdMax_Click);
            // 
            // _ctrlBox
            // 
            this._ctrlBox.ColumnCount = 3;
            this._ctrlBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this._ctrlBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this._ctrlBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this._ctrlBox.Controls.Add(this._cmdClose, 2, 0);
            this._ctrlBox.Controls.Add(this._cmdMin, 0, 0);
            this._ctrlBox.Controls.Add(this._cmdMax, 1, 0);
            this._ctrlBox.Location = new System.Drawing.Point(0, 0);
            this._ctrlBox.Margin = new System.Windows.Forms.Padding(0);
            this._ctrlBox.Name = "_ctrlBox";
            this._ctrlBox.RowCount = 1;
            this._ctrlBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._ctrlBox.Size = new System.Drawing.Size(88, 24);
            this._ctrlBox.TabIndex = 5;
            // 
            // ControlBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._ctrlBox);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ControlBox";
            this.Size = new System.Drawing.Size(90, 24);
            this.Load += new System.EventHandler(this.ControlBox_Load);
            this._ctrlBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
