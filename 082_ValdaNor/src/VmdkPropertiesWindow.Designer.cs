namespace ValdaNor
{
    partial class VmdkPropertiesWindow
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VmdkPropertiesWindow));
            this.toolTip_vmdkWin = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl_vmdkProp = new System.Windows.Forms.TabControl();
            this.tabPage_general = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBox_vmdkName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_sizeValue = new System.Windows.Forms.Label();
            this.label_createtypeValue = new System.Windows.Forms.Label();
            this.label_versionValue = new System.Windows.Forms.Label();
            this.label_pathValue = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_size = new System.Windows.Forms.Label();
            this.label_createType = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.label_path = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage_geometry = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox_vmdkName2 = new System.Windows.Forms.TextBox();
            this.panel_info2Value = new System.Windows.Forms.Panel();
            this.label_blocksizeValue = new System.Windows.Forms.Label();
            this.label_headsValue = new System.Windows.Forms.Label();
            this.label_cylindersValue = new System.Windows.Forms.Label();
            this.label_sectorsValue = new System.Windows.Forms.Label();
            this.label_adapterTypeValue = new System.Windows.Forms.Label();
            this.panel_info2text = new System.Windows.Forms.Panel();
            this.label_blocksize = new System.Windows.Forms.Label();
            this.label_heads = new System.Windows.Forms.Label();
            this.label_cylinders = new System.Windows.Forms.Label();
            this.label_sectors = new System.Windows.Forms.Label();
            this.label_adapterType = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tabControl_vmdkProp.SuspendLayout();
            this.tabPage_general.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage_geometry.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_info2Value.SuspendLayout();
            this.panel_info2text.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_vmdkProp
            // 
            resources.ApplyResources(this.tabControl_vmdkProp, "tabControl_vmdkProp");
            this.tabControl_vmdkProp.Controls.Add(this.tabPage_general);
            this.tabControl_vmdkProp.Controls.Add(this.tabPage_geometry);
            this.tabControl_vmdkProp.Name = "tabControl_vmdkProp";
            this.tabControl_vmdkProp.SelectedIndex = 0;
            this.toolTip_vmdkWin.SetToolTip(this.tabControl_vmdkProp, resources.GetString("tabControl_vmdkProp.ToolTip"));
            // 
            // tabPage_general
            // 
            resources.ApplyResources(this.tabPage_general, "tabPage_general");
            this.tabPage_general.Controls.Add(this.panel4);
            this.tabPage_general.Controls.Add(this.panel1);
            this.tabPage_general.Controls.Add(this.label2);
            this.tabPage_general.Controls.Add(this.panel2);
            this.tabPage_general.Controls.Add(this.label1);
            this.tabPage_general.Controls.Add(this.label4);
            this.tabPage_general.Controls.Add(this.pictureBox1);
            this.tabPage_general.Name = "tabPage_general";
            this.toolTip_vmdkWin.SetToolTip(this.tabPage_general, resources.GetString("tabPage_general.ToolTip"));
            this.tabPage_general.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.textBox_vmdkName);
            this.panel4.Name = "panel4";
            this.toolTip_vmdkWin.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // textBox_vmdkName
            // 
            resources.ApplyResources(this.textBox_vmdkName, "textBox_vmdkName");
            this.textBox_vmdkName.Name = "textBox_vmdkName";
            this.textBox_vmdkName.ReadOnly = true;
            this.toolTip_vmdkWin.SetToolTip(this.textBox_vmdkName, resources.GetString("textBox_vmdkName.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label_sizeValue);
            this.panel1.Controls.Add(this.label_createtypeValue);
            this.panel1.Controls.Add(this.label_versionValue);
            this.panel1.Controls.Add(this.label_pathValue);
            this.panel1.Name = "panel1";
            this.toolTip_vmdkWin.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // label_sizeValue
            // 
            resources.ApplyResources(this.label_sizeValue, "label_sizeValue");
            this.label_sizeValue.Name = "label_sizeValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_sizeValue, resources.GetString("label_sizeValue.ToolTip"));
            // 
            // label_createtypeValue
            // 
            resources.ApplyResources(this.label_createtypeValue, "label_createtypeValue");
            this.label_createtypeValue.Name = "label_createtypeValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_createtypeValue, resources.GetString("label_createtypeValue.ToolTip"));
            // 
            // label_versionValue
            // 
            resources.ApplyResources(this.label_versionValue, "label_versionValue");
            this.label_versionValue.Name = "label_versionValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_versionValue, resources.GetString("label_versionValue.ToolTip"));
            // 
            // label_pathValue
            // 
            resources.ApplyResources(this.label_pathValue, "label_pathValue");
            this.label_pathValue.Name = "label_pathValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_pathValue, resources.GetString("label_pathValue.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            this.toolTip_vmdkWin.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.label_size);
            this.panel2.Controls.Add(this.label_createType);
            this.panel2.Controls.Add(this.label_version);
            this.panel2.Controls.Add(this.label_path);
            this.panel2.Name = "panel2";
            this.toolTip_vmdkWin.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // label_size
            // 
            resources.ApplyResources(this.label_size, "label_size");
            this.label_size.Name = "label_size";
            this.toolTip_vmdkWin.SetToolTip(this.label_size, resources.GetString("label_size.ToolTip"));
            // 
            // label_createType
            // 
            resources.ApplyResources(this.label_createType, "label_createType");
            this.label_createType.Name = "label_createType";
            this.toolTip_vmdkWin.SetToolTip(this.label_createType, resources.GetString("label_createType.ToolTip"));
            // 
            // label_version
            // 
            resources.ApplyResources(this.label_version, "label_version");
            this.label_version.Name = "label_version";
            this.toolTip_vmdkWin.SetToolTip(this.label_version, resources.GetString("label_version.ToolTip"));
            // 
            // label_path
            // 
            resources.ApplyResources(this.label_path, "label_path");
            this.label_path.Name = "label_path";
            this.toolTip_vmdkWin.SetToolTip(this.label_path, resources.GetString("label_path.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            this.toolTip_vmdkWin.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Name = "label4";
            this.toolTip_vmdkWin.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ValdaNor.Properties.Resources.vmdk_icon;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTip_vmdkWin.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // tabPage_geometry
            // 
            resources.ApplyResources(this.tabPage_geometry, "tabPage_geometry");
            this.tabPage_geometry.Controls.Add(this.label3);
            this.tabPage_geometry.Controls.Add(this.label5);
            this.tabPage_geometry.Controls.Add(this.label8);
            this.tabPage_geometry.Controls.Add(this.panel3);
            this.tabPage_geometry.Controls.Add(this.panel_info2Value);
            this.tabPage_geometry.Controls.Add(this.panel_info2text);
            this.tabPage_geometry.Controls.Add(this.pictureBox2);
            this.tabPage_geometry.Name = "tabPage_geometry";
            this.toolTip_vmdkWin.SetToolTip(this.tabPage_geometry, resources.GetString("tabPage_geometry.ToolTip"));
            this.tabPage_geometry.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Name = "label3";
            this.toolTip_vmdkWin.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Name = "label5";
            this.toolTip_vmdkWin.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Name = "label8";
            this.toolTip_vmdkWin.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.textBox_vmdkName2);
            this.panel3.Name = "panel3";
            this.toolTip_vmdkWin.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // textBox_vmdkName2
            // 
            resources.ApplyResources(this.textBox_vmdkName2, "textBox_vmdkName2");
            this.textBox_vmdkName2.Name = "textBox_vmdkName2";
            this.textBox_vmdkName2.ReadOnly = true;
            this.toolTip_vmdkWin.SetToolTip(this.textBox_vmdkName2, resources.GetString("textBox_vmdkName2.ToolTip"));
            // 
            // panel_info2Value
            // 
            resources.ApplyResources(this.panel_info2Value, "panel_info2Value");
            this.panel_info2Value.Controls.Add(this.label_blocksizeValue);
            this.panel_info2Value.Controls.Add(this.label_headsValue);
            this.panel_info2Value.Controls.Add(this.label_cylindersValue);
            this.panel_info2Value.Controls.Add(this.label_sectorsValue);
            this.panel_info2Value.Controls.Add(this.label_adapterTypeValue);
            this.panel_info2Value.Name = "panel_info2Value";
            this.toolTip_vmdkWin.SetToolTip(this.panel_info2Value, resources.GetString("panel_info2Value.ToolTip"));
            // 
            // label_blocksizeValue
            // 
            resources.ApplyResources(this.label_blocksizeValue, "label_blocksizeValue");
            this.label_blocksizeValue.Name = "label_blocksizeValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_blocksizeValue, resources.GetString("label_blocksizeValue.ToolTip"));
            // 
            // label_headsValue
            // 
            resources.ApplyResources(this.label_headsValue, "label_headsValue");
            this.label_headsValue.Name = "label_headsValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_headsValue, resources.GetString("label_headsValue.ToolTip"));
            // 
            // label_cylindersValue
            // 
            resources.ApplyResources(this.label_cylindersValue, "label_cylindersValue");
            this.label_cylindersValue.Name = "label_cylindersValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_cylindersValue, resources.GetString("label_cylindersValue.ToolTip"));
            // 
            // label_sectorsValue
            // 
            resources.ApplyResources(this.label_sectorsValue, "label_sectorsValue");
            this.label_sectorsValue.Name = "label_sectorsValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_sectorsValue, resources.GetString("label_sectorsValue.ToolTip"));
            // 
            // label_adapterTypeValue
            // 
            resources.ApplyResources(this.label_adapterTypeValue, "label_adapterTypeValue");
            this.label_adapterTypeValue.Name = "label_adapterTypeValue";
            this.toolTip_vmdkWin.SetToolTip(this.label_adapterTypeValue, resources.GetString("label_adapterTypeValue.ToolTip"));
            // 
            // panel_info2text
            // 
            resources.ApplyResources(this.panel_info2text, "panel_info2text");
            this.panel_info2text.Controls.Add(this.label_blocksize);
            this.panel_info2text.Controls.Add(this.label_heads);
            this.panel_info2text.Controls.Add(this.label_cylinders);
            this.panel_info2text.Controls.Add(this.label_sectors);
            this.panel_info2text.Controls.Add(this.label_adapterType);
            this.panel_info2text.Name = "panel_info2text";
            this.toolTip_vmdkWin.SetToolTip(this.panel_info2text, resources.GetString("panel_info2text.ToolTip"));
            // 
            // label_blocksize
            // 
            resources.ApplyResources(this.label_blocksize, "label_blocksize");
            this.label_blocksize.Name = "label_blocksize";
            this.toolTip_vmdkWin.SetToolTip(this.label_blocksize, resources.GetString("label_blocksize.ToolTip"));
            // 
            // label_heads
            // 
            resources.ApplyResources(this.label_heads, "label_heads");
            this.label_heads.Name = "label_heads";
            this.toolTip_vmdkWin.SetToolTip(this.label_heads, resources.GetString("label_heads.ToolTip"));
            // 
            // label_cylinders
            // 
            resources.ApplyResources(this.label_cylinders, "label_cylinders");
            this.label_cylinders.Name = "label_cylinders";
            this.toolTip_vmdkWin.SetToolTip(this.label_cylinders, resources.GetString("label_cylinders.ToolTip"));
            // 
            // label_sectors
            // 
            resources.ApplyResources(this.label_sectors, "label_sectors");
            this.label_sectors.Name = "label_sectors";
            this.toolTip_vmdkWin.SetToolTip(this.label_sectors, resources.GetString("label_sectors.ToolTip"));
            // 
            // label_adapterType
            // 
            resources.ApplyResources(this.label_adapterType, "label_adapterType");
            this.label_adapterType.Name = "label_adapterType";
            this.toolTip_vmdkWin.SetToolTip(this.label_adapterType, resources.GetString("label_adapterType.ToolTip"));
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::ValdaNor.Properties.Resources.vmdk_icon;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.toolTip_vmdkWin.SetToolTip(this.pictureBox2, resources.GetString("pictureBox2.ToolTip"));
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.tabControl_vmdkProp);
            this.panel5.Name = "panel5";
            this.toolTip_vmdkWin.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
            // 
            // VmdkPropertiesWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VmdkPropertiesWindow";
            this.toolTip_vmdkWin.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabControl_vmdkProp.ResumeLayout(false);
            this.tabPage_general.ResumeLayout(false);
            this.tabPage_general.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage_geometry.ResumeLayout(false);
            this.tabPage_geometry.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel_info2Value.ResumeLayout(false);
            this.panel_info2Value.PerformLayout();
            this.panel_info2text.ResumeLayout(false);
            this.panel_info2text.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ToolTip toolTip_vmdkWin;
        private System.Windows.Forms.TabControl tabControl_vmdkProp;
        private System.Windows.Forms.TabPage tabPage_general;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.TextBox textBox_vmdkName;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label label_sizeValue;
        public System.Windows.Forms.Label label_createtypeValue;
        public System.Windows.Forms.Label label_versionValue;
        public System.Windows.Forms.Label label_pathValue;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_size;
        private System.Windows.Forms.Label label_createType;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Label label_path;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabPage_geometry;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.TextBox textBox_vmdkName2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel_info2Value;
        public System.Windows.Forms.Label label_blocksizeValue;
        public System.Windows.Forms.Label label_headsValue;
        public System.Windows.Forms.Label label_cylindersValue;
        public System.Windows.Forms.Label label_sectorsValue;
        public System.Windows.Forms.Label label_adapterTypeValue;
        private System.Windows.Forms.Panel panel_info2text;
        private System.Windows.Forms.Label label_blocksize;
        private System.Windows.Forms.Label label_heads;
        private System.Windows.Forms.Label label_cylinders;
        private System.Windows.Forms.Label label_sectors;
        private System.Windows.Forms.Label label_adapterType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
    }
}
