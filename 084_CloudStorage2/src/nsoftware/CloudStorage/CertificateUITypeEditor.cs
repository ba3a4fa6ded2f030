/*
 * Lets a property grid edit a certificate-valued property through a modal form, and adds an
 * about-box editor for another property. CertificateUITypeEditor opens CertificateEdForm with the
 * current value. The form keeps its result in four fields (store, password, store type, subject)
 * and refreshes its controls from them. The store picker and the OK button update those fields.
 * When the dialog ends with OK, the editor builds a new Certificate from the fields and wraps the
 * assignment in designer change notifications.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace nsoftware.CloudStorage {
	// Certificate fields
	public class CertificateUITypeEditor : UITypeEditor {
		

        /// <summary>
        /// Offers the modal editor only when there is both a context and an instance being edited;
        /// returning None keeps the grid from showing an edit button.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
            
                if(context == null || context.Instance == null) 
				{
				    return UITypeEditorEditStyle.None;
				}
				return UITypeEditorEditStyle.Modal; 
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			
            System.Windows.Forms.Design.IWindowsFormsEditorService edSvc =
                (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
				
			if (edSvc != null) { // can be null depending on the design host 
                    CertificateEdForm frmSelector = new CertificateEdForm(value); 
                    // Only an OK result replaces the value. Cancel or closing the form falls
                    // through, and the original object is returned unchanged.
                    if (edSvc.ShowDialog(frmSelector) == DialogResult.OK) {   
                        // OnComponentChanging and OnComponentChanged bracket the replacement so
                        // the designer can record the property change, for example for undo and
                        // serialization.
                        context.OnComponentChanging();  
                        // The new certificate is built from the four result fields. The password
                        // among them is updated only by the store picker and by the password box's
                        // Leave handler.
                        value = Certificate.Create(frmSelector.CertStore, frmSelector.CertStorePassword, frmSelector.CertStoreType, frmSelector.CertSubject);
                        context.OnComponentChanged();
                    }  
             }  
             // Without an editor service, or after a cancelled dialog, this is the same object
             // that came in.
             return value;  
			
		}
	}  
		

	/// <summary>
	/// Modal picker whose result lives in its public and internal fields rather than in its
	/// controls. The editor reads CertStore, CertStorePassword, CertStoreType and CertSubject after
	/// ShowDialog returns.
	/// </summary>
	public class CertificateEdForm : System.Windows.Forms.Form {
		private System.Windows.Forms.ComboBox cmbCertStore;
		private System.Windows.Forms.Button btnSelectStore;
		private System.Windows.Forms.ListView lvwSubject;
		private System.Windows.Forms.ColumnHeader colMyColumn;
		private System.Windows.Forms.OpenFileDialog dlgFile;

		
		//Form designer variables
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtCertSubject;
		private System.Windows.Forms.Label lblCertStore;
		private System.Windows.Forms.Label lblCertSubject;
		private System.Windows.Forms.TextBox txtCertStorePassword;
		private System.Windows.Forms.Label lblCertStorePassword;
		

		

		/// <summary>
		/// Defaults are empty strings and store type 0, so a form opened for a null value starts
		/// with nothing selected.
		/// </summary>
		public string CertStore = "";	
		internal string CertStorePassword = "";	
		internal int CertStoreType = 0;
		public string CertSubject = "";	
		

        public CertificateEdForm(object obj)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The OK button also carries DialogResult.OK. The Click handler runs before ShowDialog
			// returns, so the fields are updated before the editor reads them.
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			
			// parse value
            if (obj != null) 
                {
                // Only store, type and subject are copied from the current certificate, so the
                // form always starts with an empty password.
                Certificate c = (Certificate)obj;
				CertStore = c.Store;
				CertStoreType = c.StoreType;
				CertSubject = c.Subject;
				UpdateInfos();
				
			}
		}

		//Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void btnSelectStore_Click(System.Object sender, System.EventArgs e)
		{
			
			// A temporary Certificate runs the selection dialog, seeded with the current fields,
			// and is disposed when the block ends.
			using (Certificate cert = new Certificate()) 
			{
				cert.Store = this.CertStore;
				cert.StorePassword = this.CertStorePassword;
				cert.StoreType = this.CertStoreType;
				cert.Subject = this.CertSubject;
				cert.SelectCertificate(this.Handle);
				// An empty Store after the dialog means nothing was chosen, and all four fields
				// are cleared rather than kept.
				if (cert.Store != "") {
					this.CertStore = cert.Store;
					this.CertStorePassword = cert.StorePassword;
					this.CertStoreType = cert.StoreType;
					this.CertSubject = cert.Subject;
				}
				else {
					this.CertStore = "";
					this.CertStorePassword = "";
					this.CertStoreType = 0;
					this.CertSubject = "";
				}
                // The controls are refreshed in both branches so they always show the current
                // fields.
                UpdateInfos();
				
			}
		}


		#region Windows Form Designer generated code
		
		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CertificateEdForm));
            this.cmbCertStore = new System.Windows.Forms.ComboBox();
            this.btnSelectStore = new System.Windows.Forms.Button();
            this.lvwSubject = new System.Windows.Forms.ListView();
            this.colMyColumn = new System.Windows.Forms.ColumnHeader();
            this.dlgFile = new System.Windows.Forms.OpenFileDialog();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtCertSubject = new System.Windows.Forms.TextBox();
            this.lblCertStore = new System.Windows.Forms.Label();
            this.lblCertSubject = new System.Windows.Forms.Label();
            this.txtCertStorePassword = new System.Windows.Forms.TextBox();
            this.lblCertStorePassword = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbCertStore
            // 
            this.cmbCertStore.AccessibleDescription = resources.GetString("cmbCertStore.AccessibleDescription");
            this.cmbCertStore.AccessibleName = resources.GetString("cmbCertStore.AccessibleName");
            this.cmbCertStore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbCertStore.Anchor")));
            this.cmbCertStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbCertStore.BackgroundImage")));
            this.cmbCertStore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbCertStore.Dock")));
            this.cmbCertStore.Enabled = ((bool)(resources.GetObject("cmbCertStore.Enabled")));
            this.cmbCertStore.Font = ((System.Drawing.Font)(resources.GetObject("cmbCertStore.Font")));
            this.cmbCertStore.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCertStore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbCertStore.ImeMode")));
            this.cmbCertStore.Items.AddRange(new object[] {
            resources.GetString("cmbCertStore.Items"),
            resources.GetString("cmbCertStore.Items1"),
            resources.GetString("cmbCertStore.Items2"),
            resources.GetString("cmbCertStore.Items3"),
            resources.GetString("cmbCertStore.Items4"),
            resources.GetString("cmbCertStore.Items5"),
            resources.GetString("cmbCertStore.Items6")});
            this.cmbCertStore.Location = ((System.Drawing.Point)(resources.GetObject("cmbCertStore.Location")));
            this.cmbCertStore.Name = "cmbCertStore";
            this.cmbCertStore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbCertStore.RightToLeft")));
            this.cmbCertStore.Size = ((System.Drawing.Size)(resources.GetObject("cmbCertStore.Size")));
            this.cmbCertStore.TabIndex = ((int)(resources.GetObject("cmbCertStore.TabIndex")));
            this.cmbCertStore.Text = resources.GetString("cmbCertStore.Text");
            this.cmbCertStore.Visible = ((bool)(resources.GetObject("cmbCertStore.Visible")));
            this.cmbCertStore.SelectedIndex = 2;
            // 
            // btnSelectStore
            // 
            this.btnSelectStore.AccessibleDescription = resources.GetString("btnSelectStore.AccessibleDescription");
            this.btnSelectStore.AccessibleName = resources.GetString("btnSelectStore.AccessibleName");
            this.btnSelectStore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSelectStore.Anchor")));
            this.btnSelectStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectStore.BackgroundImage")));
            this.btnSelectStore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSelectStore.Dock")));
            this.btnSelectStore.Enabled = ((bool)(resources.GetObject("btnSelectStore.Enabled")));
            this.btnSelectStore.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSelectStore.FlatStyle")));
            this.btnSelectStore.Font = ((System.Drawing.Font)(resources.GetObject("btnSelectStore.Font")));
            this.btnSelectStore.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectStore.Image")));
            this.btnSelectStore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectStore.ImageAlign")));
            this.btnSelectStore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSelectStore.ImeMode")));
            this.btnSelectStore.Location = ((System.Drawing.Point)(resources.GetObject("btnSelectStore.Location")));
            this.btnSelectStore.Name = "btnSelectStore";
            this.btnSelectStore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSelectStore.RightToLeft")));
            this.btnSelectStore.Size = ((System.Drawing.Size)(resources.GetObject("btnSelectStore.Size")));
            this.btnSelectStore.TabIndex = ((int)(resources.GetObject("btnSelectStore.TabIndex")));
            this.btnSelectStore.Text = resources.GetString("btnSelectStore.Text");
            this.btnSelectStore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectStore.TextAlign")));
            this.btnSelectStore.Visible = ((bool)(resources.GetObject("btnSelectStore.Visible")));
            this.btnSelectStore.Click += new System.EventHandler(this.btnSelectStore_Click);
            // 
            // lvwSubject
            // 
            this.lvwSubject.AccessibleDescription = resources.GetString("lvwSubject.AccessibleDescription");
            this.lvwSubject.AccessibleName = resources.GetString("lvwSubject.AccessibleName");
            this.lvwSubject.Activation = ((System.Windows.Forms.ItemActivation)(resources.GetObject("lvwSubject.Activation")));
            this.lvwSubject.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvwSubject.Alignment")));
            this.lvwSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvwSubject.Anchor")));
            this.lvwSubject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvwSubject.BackgroundImage")));
            this.lvwSubject.CheckBoxes = true;
            this.lvwSubject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMyColumn});
            this.lvwSubject.Cursor = System.Windows.Forms.Cursors.Default;
            this.lvwSubject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvwSubject.Dock")));
            this.lvwSubject.Enabled = ((bool)(resources.GetObject("lvwSubject.Enabled")));
            this.lvwSubject.Font = ((System.Drawing.Font)(resources.GetObject("lvwSubject.Font")));
            this.lvwSubject.FullRowSelect = true;
            this.lvwSubject.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwSubject.HideSelection = false;
            this.lvwSubject.Location = ((System.Drawing.Point)(resources.GetObject("lvwSubject.Location")));
            this.lvwSubject.MultiSelect = false;
            this.lvwSubject.Name = "lvwSubject";
            this.lvwSubject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvwSubject.RightToLeft")));
            this.lvwSubject.Size = ((System.Drawing.Size)(resources.GetObject("lvwSubject.Size")));
            this.lvwSubject.TabIndex = ((int)(resources.GetObject("lvwSubject.TabIndex")));
            this.lvwSubject.Text = resources.GetString("lvwSubject.Text");
            this.lvwSubject.View = System.Windows.Forms.View.Details;
            this.lvwSubject.Visible = ((bool)(resources.GetObject("lvwSubject.Visible")));
            // 
            // colMyColumn
            // 
            this.colMyColumn.Text = resources.GetString("colMyColumn.Text");
            this.colMyColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colMyColumn.TextAlign")));
            this.colMyColumn.Width = ((int)(resources.GetObject("colMyColumn.Width")));
            // 
            // dlgFile
            // 
            this.dlgFile.Filter = resources.GetString("dlgFile.Filter");
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = resources.GetString("btnOk.AccessibleDescription");
            this.btnOk.AccessibleName = resources.GetString("btnOk.AccessibleName");
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOk.Anchor")));
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOk.Dock")));
            this.btnOk.Enabled = ((bool)(resources.GetObject("btnOk.Enabled")));
            this.btnOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOk.FlatStyle")));
            this.btnOk.Font = ((System.Drawing.Font)(resources.GetObject("btnOk.Font")));
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.ImageAlign")));
            this.btnOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOk.ImeMode")));
            this.btnOk.Location = ((System.Drawing.Point)(resources.GetObject("btnOk.Location")));
            this.btnOk.Name = "btnOk";
            this.btnOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOk.RightToLeft")));
            this.btnOk.Size = ((System.Drawing.Size)(resources.GetObject("btnOk.Size")));
            this.btnOk.TabIndex = ((int)(resources.GetObject("btnOk.TabIndex")));
            this.btnOk.Text = resources.GetString("btnOk.Text");
            this.btnOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.TextAlign")));
            this.btnOk.Visible = ((bool)(resources.GetObject("btnOk.Visible")));
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
            this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
            this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
            this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
            this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
            this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
            this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
            this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
            this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
            this.btnCancel.Text = resources.GetString("btnCancel.Text");
            this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
            this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
            // 
            // txtCertSubject
            // 
            this.txtCertSubject.AccessibleDescription = resources.GetString("txtCertSubject.AccessibleDescription");
            this.txtCertSubject.AccessibleName = resources.GetString("txtCertSubject.AccessibleName");
            this.txtCertSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCertSubject.Anchor")));
            this.txtCertSubject.AutoSize = ((bool)(resources.GetObject("txtCertSubject.AutoSize")));
            this.txtCertSubject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCertSubject.BackgroundImage")));
            this.txtCertSubject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCertSubject.Dock")));
            this.txtCertSubject.Enabled = ((bool)(resources.GetObject("txtCertSubject.Enabled")));
            this.txtCertSubject.Font = ((System.Drawing.Font)(resources.GetObject("txtCertSubject.Font")));
            this.txtCertSubject.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCertSubject.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCertSubject.ImeMode")));
            this.txtCertSubject.Location = ((System.Drawing.Point)(resources.GetObject("txtCertSubject.Location")));
            this.txtCertSubject.MaxLength = ((int)(resources.GetObject("txtCertSubject.MaxLength")));
            this.txtCertSubject.Multiline = ((bool)(resources.GetObject("txtCertSubject.Multiline")));
            this.txtCertSubject.Name = "txtCertSubject";
            this.txtCertSubject.PasswordChar = ((char)(resources.GetObject("txtCertSubject.PasswordChar")));
            this.txtCertSubject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCertSubject.RightToLeft")));
            this.txtCertSubject.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCertSubject.ScrollBars")));
            this.txtCertSubject.Size = ((System.Drawing.Size)(resources.GetObject("txtCertSubject.Size")));
            this.txtCertSubject.TabIndex = ((int)(resources.GetObject("txtCertSubject.TabIndex")));
            this.txtCertSubject.Text = resources.GetString("txtCertSubject.Text");
            this.txtCertSubject.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCertSubject.TextAlign")));
            this.txtCertSubject.Visible = ((bool)(resources.GetObject("txtCertSubject.Visible")));
            this.txtCertSubject.WordWrap = ((bool)(resources.GetObject("txtCertSubject.WordWrap")));
            // 
            // lblCertStore
            // 
            this.lblCertStore.AccessibleDescription = resources.GetString("lblCertStore.AccessibleDescription");
            this.lblCertStore.AccessibleName = resources.GetString("lblCertStore.AccessibleName");
            this.lblCertStore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCertStore.Anchor")));
            this.lblCertStore.AutoSize = ((bool)(resources.GetObject("lblCertStore.AutoSize")));
            this.lblCertStore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCertStore.Dock")));
            this.lblCertStore.Enabled = ((bool)(resources.GetObject("lblCertStore.Enabled")));
            this.lblCertStore.Font = ((System.Drawing.Font)(resources.GetObject("lblCertStore.Font")));
            this.lblCertStore.Image = ((System.Drawing.Image)(resources.GetObject("lblCertStore.Image")));
            this.lblCertStore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertStore.ImageAlign")));
            this.lblCertStore.ImageIndex = ((int)(resources.GetObject("lblCertStore.ImageIndex")));
            this.lblCertStore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCertStore.ImeMode")));
            this.lblCertStore.Location = ((System.Drawing.Point)(resources.GetObject("lblCertStore.Location")));
            this.lblCertStore.Name = "lblCertStore";
            this.lblCertStore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCertStore.RightToLeft")));
            this.lblCertStore.Size = ((System.Drawing.Size)(resources.GetObject("lblCertStore.Size")));
            this.lblCertStore.TabIndex = ((int)(resources.GetObject("lblCertStore.TabIndex")));
            this.lblCertStore.Text = resources.GetString("lblCertStore.Text");
            this.lblCertStore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertStore.TextAlign")));
            this.lblCertStore.Visible = ((bool)(resources.GetObject("lblCertStore.Visible")));
            // 
            // lblCertSubject
            // 
            this.lblCertSubject.AccessibleDescription = resources.GetString("lblCertSubject.AccessibleDescription");
            this.lblCertSubject.AccessibleName = resources.GetString("lblCertSubject.AccessibleName");
            this.lblCertSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCertSubject.Anchor")));
            this.lblCertSubject.AutoSize = ((bool)(resources.GetObject("lblCertSubject.AutoSize")));
            this.lblCertSubject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCertSubject.Dock")));
            this.lblCertSubject.Enabled = ((bool)(resources.GetObject("lblCertSubject.Enabled")));
            this.lblCertSubject.Font = ((System.Drawing.Font)(resources.GetObject("lblCertSubject.Font")));
            this.lblCertSubject.Image = ((System.Drawing.Image)(resources.GetObject("lblCertSubject.Image")));
            this.lblCertSubject.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertSubject.ImageAlign")));
            this.lblCertSubject.ImageIndex = ((int)(resources.GetObject("lblCertSubject.ImageIndex")));
            this.lblCertSubject.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCertSubject.ImeMode")));
            this.lblCertSubject.Location = ((System.Drawing.Point)(resources.GetObject("lblCertSubject.Location")));
            this.lblCertSubject.Name = "lblCertSubject";
            this.lblCertSubject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCertSubject.RightToLeft")));
            this.lblCertSubject.Size = ((System.Drawing.Size)(resources.GetObject("lblCertSubject.Size")));
            this.lblCertSubject.TabIndex = ((int)(resources.GetObject("lblCertSubject.TabIndex")));
            this.lblCertSubject.Text = resources.GetString("lblCertSubject.Text");
            this.lblCertSubject.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertSubject.TextAlign")));
            this.lblCertSubject.Visible = ((bool)(resources.GetObject("lblCertSubject.Visible")));
            // 
            // txtCertStorePassword
            // 
            this.txtCertStorePassword.AccessibleDescription = resources.GetString("txtCertStorePassword.AccessibleDescription");
            this.txtCertStorePassword.AccessibleName = resources.GetString("txtCertStorePassword.AccessibleName");
            this.txtCertStorePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCertStorePassword.Anchor")));
            this.txtCertStorePassword.AutoSize = ((bool)(resources.GetObject("txtCertStorePassword.AutoSize")));
            this.txtCertStorePassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCertStorePassword.BackgroundImage")));
            this.txtCertStorePassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCertStorePassword.Dock")));
            this.txtCertStorePassword.Enabled = ((bool)(resources.GetObject("txtCertStorePassword.Enabled")));
            this.txtCertStorePassword.Font = ((System.Drawing.Font)(resources.GetObject("txtCertStorePassword.Font")));
            this.txtCertStorePassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCertStorePassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCertStorePassword.ImeMode")));
            this.txtCertStorePassword.Location = ((System.Drawing.Point)(resources.GetObject("txtCertStorePassword.Location")));
            this.txtCertStorePassword.MaxLength = ((int)(resources.GetObject("txtCertStorePassword.MaxLength")));
            this.txtCertStorePassword.Multiline = ((bool)(resources.GetObject("txtCertStorePassword.Multiline")));
            this.txtCertStorePassword.Name = "txtCertStorePassword";
            this.txtCertStorePassword.PasswordChar = ((char)(resources.GetObject("txtCertStorePassword.PasswordChar")));
            this.txtCertStorePassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCertStorePassword.RightToLeft")));
            this.txtCertStorePassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCertStorePassword.ScrollBars")));
            this.txtCertStorePassword.Size = ((System.Drawing.Size)(resources.GetObject("txtCertStorePassword.Size")));
            this.txtCertStorePassword.TabIndex = ((int)(resources.GetObject("txtCertStorePassword.TabIndex")));
            this.txtCertStorePassword.Text = resources.GetString("txtCertStorePassword.Text");
            this.txtCertStorePassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCertStorePassword.TextAlign")));
            this.txtCertStorePassword.Visible = ((bool)(resources.GetObject("txtCertStorePassword.Visible")));
            this.txtCertStorePassword.WordWrap = ((bool)(resources.GetObject("txtCertStorePassword.WordWrap")));
            this.txtCertStorePassword.Leave += new System.EventHandler(this.txtCertStorePassword_Leave);
            // 
            // lblCertStorePassword
            // 
            this.lblCertStorePassword.AccessibleDescription = resources.GetString("lblCertStorePassword.AccessibleDescription");
            this.lblCertStorePassword.AccessibleName = resources.GetString("lblCertStorePassword.AccessibleName");
            this.lblCertStorePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCertStorePassword.Anchor")));
            this.lblCertStorePassword.AutoSize = ((bool)(resources.GetObject("lblCertStorePassword.AutoSize")));
            this.lblCertStorePassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCertStorePassword.Dock")));
            this.lblCertStorePassword.Enabled = ((bool)(resources.GetObject("lblCertStorePassword.Enabled")));
            this.lblCertStorePassword.Font = ((System.Drawing.Font)(resources.GetObject("lblCertStorePassword.Font")));
            this.lblCertStorePassword.Image = ((System.Drawing.Image)(resources.GetObject("lblCertStorePassword.Image")));
            this.lblCertStorePassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertStorePassword.ImageAlign")));
            this.lblCertStorePassword.ImageIndex = ((int)(resources.GetObject("lblCertStorePassword.ImageIndex")));
            this.lblCertStorePassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCertStorePassword.ImeMode")));
            this.lblCertStorePassword.Location = ((System.Drawing.Point)(resources.GetObject("lblCertStorePassword.Location")));
            this.lblCertStorePassword.Name = "lblCertStorePassword";
            this.lblCertStorePassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCertStorePassword.RightToLeft")));
            this.lblCertStorePassword.Size = ((System.Drawing.Size)(resources.GetObject("lblCertStorePassword.Size")));
            this.lblCertStorePassword.TabIndex = ((int)(resources.GetObject("lblCertStorePassword.TabIndex")));
            this.lblCertStorePassword.Text = resources.GetString("lblCertStorePassword.Text");
            this.lblCertStorePassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertStorePassword.TextAlign")));
            this.lblCertStorePassword.Visible = ((bool)(resources.GetObject("lblCertStorePassword.Visible")));
            // 
            // CertificateEdForm
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.lblCertStorePassword);
            this.Controls.Add(this.txtCertStorePassword);
            this.Controls.Add(this.lblCertSubject);
            this.Controls.Add(this.lblCertStore);
            this.Controls.Add(this.txtCertSubject);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lvwSubject);
            this.Controls.Add(this.btnSelectStore);
            this.Controls.Add(this.cmbCertStore);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "CertificateEdForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }
 		#endregion
 		

 		
		
		//update items infos
        private void UpdateInfos()
        {
            // select store
            int index = this.cmbCertStore.FindString(CertStoreType.ToString());
            // FindString does a prefix match on the store type's digits, so type 2 selects the
            // first item whose text starts with "2". With no match the first item is selected.
            if (index == -1)
                this.cmbCertStore.SelectedIndex = 0;
            else
                this.cmbCertStore.SelectedIndex = index;

            // set store password
            this.txtCertStorePassword.Text = CertStorePassword;

            // select cert subject
            this.txtCertSubject.Text = this.CertSubject;

        }
		
		private void txtCertStorePassword_Leave(object sender, System.EventArgs e)
		{
			// btnOk_Click does not read this box, so this is where a typed password reaches
			// CertStorePassword.
			this.CertStorePassword = this.txtCertStorePassword.Text;
		}

		// copy the subject and the store type shown in the list back into the result fields
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.CertSubject = this.txtCertSubject.Text;
			string s = this.cmbCertStore.Text;
			// Counts leading digits in the combo text. For "12 abc", n stops at 2 and the store
			// type becomes 12.
			int n = 0;
			while (n < s.Length && Char.IsDigit(s[n])) n++;
			// Text without a leading digit leaves CertStoreType as it was.
			if (n > 0)
				this.CertStoreType = int.Parse(s.Substring(0, n));
		}
		
		
	}
    /// <summary>
    /// Opens the about form modally and always returns the incoming value, so the property never
    /// changes through this editor.
    /// </summary>
    public class AboutWasabiTypeEditor : System.Drawing.Design.UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context == null || context.Instance == null)
            {
                return UITypeEditorEditStyle.None;
            }
            else
            {
                return UITypeEditorEditStyle.Modal;
            }
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            AboutCloudStorageTypeEditorForm tmpForm = new AboutCloudStorageTypeEditorForm();
            System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = ((System.Windows.Forms.Design.IWindowsFormsEditorService)(provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))));
            if (edSvc != null)
            {
                // The dialog result is ignored; the form is only informational.
                edSvc.ShowDialog(tmpForm);
            }
            return value;
        }
    }

}
