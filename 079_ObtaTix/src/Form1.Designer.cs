namespace ObtaTix
{
    partial class Form1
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageBackup = new System.Windows.Forms.TabPage();
            this.checkedListBoxFolders = new System.Windows.Forms.CheckedListBox();
            this.checkBoxFolderFilter = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBoxDateFilter = new System.Windows.Forms.CheckBox();
            this.dateTimeFilter = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.ExportProgressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNomeOutput = new System.Windows.Forms.TextBox();
            this.lblPercorsoDest = new System.Windows.Forms.Label();
            this.txtPercorsoDest = new System.Windows.Forms.TextBox();
            this.lblNomeCasella = new System.Windows.Forms.Label();
            this.txtNomeCasella = new System.Windows.Forms.TextBox();
            this.btnBackup = new System.Windows.Forms.Button();
            this.tabPageImport = new System.Windows.Forms.TabPage();
            this.ImportButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.ImportProgressBar = new System.Windows.Forms.ProgressBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nomefileimportTbox = new System.Windows.Forms.TextBox();
            this.percorsoImportTBox = new System.Windows.Forms.TextBox();
            this.nameImportTBox = new System.Windows.Forms.TextBox();
            this.tabPageMultiBackup = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.MultiExportProgBar = new System.Windows.Forms.ProgressBar();
            this.MultiExportFilePathButton = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.MultiExportFilePathTextBox = new System.Windows.Forms.TextBox();
            this.BackupAllButton = new System.Windows.Forms.Button();
            this.ListBoxSelected = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.MailConfirmButton = new System.Windows.Forms.Button();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.listBoxMail = new System.Windows.Forms.ListBox();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.CredChangeButton = new System.Windows.Forms.Button();
            this.TestCredButton = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.labelpw = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.UsernameTextBox = new System.Windows.Forms.TextBox();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.LogfolderButtonMultiExport = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.MultiExportLogPathTextBox = new System.Windows.Forms.TextBox();
            this.folderButtonExport = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.ExportLogPathTextBox = new System.Windows.Forms.TextBox();
            this.folderButtonImport = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.ImportLogPathTextBox = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tabPageBackup.SuspendLayout();
            this.tabPageImport.SuspendLayout();
            this.tabPageMultiBackup.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageBackup);
            this.tabControl.Controls.Add(this.tabPageImport);
            this.tabControl.Controls.Add(this.tabPageMultiBackup);
            this.tabControl.Controls.Add(this.tabPageSettings);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(476, 455);
            this.tabControl.TabIndex = 10;
            // 
            // tabPageBackup
            // 
            this.tabPageBackup.BackColor = System.Drawing.Color.Wheat;
            this.tabPageBackup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageBackup.Controls.Add(this.checkedListBoxFolders);
            this.tabPageBackup.Controls.Add(this.checkBoxFolderFilter);
            this.tabPageBackup.Controls.Add(this.label15);
            this.tabPageBackup.Controls.Add(this.checkBoxDateFilter);
            this.tabPageBackup.Controls.Add(this.dateTimeFilter);
            this.tabPageBackup.Controls.Add(this.label2);
            this.tabPageBackup.Controls.Add(this.ExportProgressBar);
            this.tabPageBackup.Controls.Add(this.label1);
            this.tabPageBackup.Controls.Add(this.txtNomeOutput);
            this.tabPageBackup.Controls.Add(this.lblPercorsoDest);
            this.tabPageBackup.Controls.Add(this.txtPercorsoDest);
            this.tabPageBackup.Controls.Add(this.lblNomeCasella);
            this.tabPageBackup.Controls.Add(this.txtNomeCasella);
            this.tabPageBackup.Controls.Add(this.btnBackup);
            this.tabPageBackup.Location = new System.Drawing.Point(4, 22);
            this.tabPageBackup.Name = "tabPageBackup";
            this.tabPageBackup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBackup.Size = new System.Drawing.Size(468, 429);
            this.tabPageBackup.TabIndex = 0;
            this.tabPageBackup.Text = "Backup";
            // 
            // checkedListBoxFolders
            // 
            this.checkedListBoxFolders.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.checkedListBoxFolders.CheckOnClick = true;
            this.checkedListBoxFolders.Enabled = false;
            this.checkedListBoxFolders.FormattingEnabled = true;
            this.checkedListBoxFolders.Items.AddRange(new object[] {
            "Inbox",
            "SentItems",
            "DeletedItems",
            "Calendar",
            "Contacts",
            "Drafts",
            "Journal",
            "Tasks",
            "Notes",
            "JunkEmail",
            "CommunicationHistory",
            "Voicemail",
            "Fax",
            "Conflicts",
            "SyncIssues",
            "LocalFailures",
            "ServerFailures"});
            this.checkedListBoxFolders.Location = new System.Drawing.Point(187, 323);
            this.checkedListBoxFolders.Name = "checkedListBoxFolders";
            this.checkedListBoxFolders.Size = new System.Drawing.Size(200, 79);
            this.checkedListBoxFolders.TabIndex = 23;
            // 
            // checkBoxFolderFilter
            // 
            this.checkBoxFolderFilter.AutoSize = true;
            this.checkBoxFolderFilter.Location = new System.Drawing.Point(73, 351);
            this.checkBoxFolderFilter.Name = "checkBoxFolderFilter";
            this.checkBoxFolderFilter.Size = new System.Drawing.Size(80, 17);
            this.checkBoxFolderFilter.TabIndex = 22;
            this.checkBoxFolderFilter.Text = "Folder Filter";
            this.checkBoxFolderFilter.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(18, 296);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(431, 13);
            this.label15.TabIndex = 21;
            this.label15.Text = "Attivando il Date Filter, verranno esportate solo le mail ricevute prima della da" +
    "ta specificata";
            // 
            // checkBoxDateFilter
            // 
            this.checkBoxDateFilter.AutoSize = true;
            this.checkBoxDateFilter.Location = new System.Drawing.Point(73, 275);
            this.checkBoxDateFilter.Name = "checkBoxDateFilter";
            this.checkBoxDateFilter.Size = new System.Drawing.Size(74, 17);
            this.checkBoxDateFilter.TabIndex = 20;
            this.checkBoxDateFilter.Text = "Date Filter";
            this.checkBoxDateFilter.UseVisualStyleBackColor = true;
            // 
            // dateTimeFilter
            // 
            this.dateTimeFilter.Enabled = false;
            this.dateTimeFilter.Location = new System.Drawing.Point(187, 272);
            this.dateTimeFilter.Name = "dateTimeFilter";
            this.dateTimeFilter.Size = new System.Drawing.Size(200, 20);
            this.dateTimeFilter.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Export Progress";
            // 
            // ExportProgressBar
            // 
            this.ExportProgressBar.Location = new System.Drawing.Point(48, 181);
            this.ExportProgressBar.Name = "ExportProgressBar";
            this.ExportProgressBar.Size = new System.Drawing.Size(354, 24);
            this.ExportProgressBar.Step = 1;
            this.ExportProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ExportProgressBar.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Nome File in Output";
            // 
            // txtNomeOutput
            // 
            this.txtNomeOutput.Location = new System.Drawing.Point(67, 129);
            this.txtNomeOutput.Name = "txtNomeOutput";
            this.txtNomeOutput.Size = new System.Drawing.Size(320, 20);
            this.txtNomeOutput.TabIndex = 15;
            this.txtNomeOutput.Text = "prova";
            // 
            // lblPercorsoDest
            // 
            this.lblPercorsoDest.AutoSize = true;
            this.lblPercorsoDest.Location = new System.Drawing.Point(66, 69);
            this.lblPercorsoDest.Name = "lblPercorsoDest";
            this.lblPercorsoDest.Size = new System.Drawing.Size(159, 13);
            this.lblPercorsoDest.TabIndex = 14;
            this.lblPercorsoDest.Text = "Percorso cartella di destinazione";
            // 
            // txtPercorsoDest
            // 
            this.txtPercorsoDest.Location = new System.Drawing.Point(68, 84);
            this.txtPercorsoDest.Name = "txtPercorsoDest";
            this.txtPercorsoDest.Size = new System.Drawing.Size(319, 20);
            this.txtPercorsoDest.TabIndex = 13;
            this.txtPercorsoDest.Text = "\\\\backup-pc.example\\Users\\utente\\Desktop\\destinazione";
            // 
            // lblNomeCasella
            // 
            this.lblNomeCasella.AutoSize = true;
            this.lblNomeCasella.Location = new System.Drawing.Point(66, 26);
            this.lblNomeCasella.Name = "lblNomeCasella";
            this.lblNomeCasella.Size = new System.Drawing.Size(81, 13);
            this.lblNomeCasella.TabIndex = 12;
            this.lblNomeCasella.Text = "Casella di posta";
            // 
            // txtNomeCasella
            // 
            this.txtNomeCasella.Location = new System.Drawing.Point(67, 41);
            this.txtNomeCasella.Name = "txtNomeCasella";
            this.txtNomeCasella.Size = new System.Drawing.Size(320, 20);
            this.txtNomeCasella.TabIndex = 11;
            this.txtNomeCasella.Text = "casella01";
            // 
            // btnBackup
            // 
            this.btnBackup.Location = new System.Drawing.Point(154, 218);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(130, 39);
            this.btnBackup.TabIndex = 10;
            this.btnBackup.Text = "Backup";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // tabPageImport
            // 
            this.tabPageImport.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tabPageImport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageImport.Controls.Add(this.ImportButton);
            this.tabPageImport.Controls.Add(this.label6);
            this.tabPageImport.Controls.Add(this.ImportProgressBar);
            this.tabPageImport.Controls.Add(this.label5);
            this.tabPageImport.Controls.Add(this.label4);
            this.tabPageImport.Controls.Add(this.label3);
            this.tabPageImport.Controls.Add(this.nomefileimportTbox);
            this.tabPageImport.Controls.Add(this.percorsoImportTBox);
            this.tabPageImport.Controls.Add(this.nameImportTBox);
            this.tabPageImport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPageImport.Location = new System.Drawing.Point(4, 22);
            this.tabPageImport.Name = "tabPageImport";
            this.tabPageImport.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImport.Size = new System.Drawing.Size(468, 429);
            this.tabPageImport.TabIndex = 1;
            this.tabPageImport.Text = "Restore";
            // 
            // ImportButton
            // 
            this.ImportButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ImportButton.Location = new System.Drawing.Point(144, 232);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new System.Drawing.Size(142, 38);
            this.ImportButton.TabIndex = 8;
            this.ImportButton.Text = "Import";
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(48, 176);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Import Progress";
            // 
            // ImportProgressBar
            // 
            this.ImportProgressBar.Location = new System.Drawing.Point(48, 191);
            this.ImportProgressBar.Name = "ImportProgressBar";
            this.ImportProgressBar.Size = new System.Drawing.Size(358, 23);
            this.ImportProgressBar.Step = 1;
            this.ImportProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ImportProgressBar.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(73, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Nome file .pst da importare";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(72, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Percorso file .pst da importare";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Nome Mailbox da ripristinare";
            // 
            // nomefileimportTbox
            // 
            this.nomefileimportTbox.Location = new System.Drawing.Point(74, 141);
            this.nomefileimportTbox.Name = "nomefileimportTbox";
            this.nomefileimportTbox.Size = new System.Drawing.Size(299, 20);
            this.nomefileimportTbox.TabIndex = 2;
            // 
            // percorsoImportTBox
            // 
            this.percorsoImportTBox.Location = new System.Drawing.Point(74, 90);
            this.percorsoImportTBox.Name = "percorsoImportTBox";
            this.percorsoImportTBox.Size = new System.Drawing.Size(299, 20);
            this.percorsoImportTBox.TabIndex = 1;
            // 
            // nameImportTBox
            // 
            this.nameImportTBox.Location = new System.Drawing.Point(74, 43);
            this.nameImportTBox.Name = "nameImportTBox";
            this.nameImportTBox.Size = new System.Drawing.Size(299, 20);
            this.nameImportTBox.TabIndex = 0;
            // 
            // tabPageMultiBackup
            // 
            this.tabPageMultiBackup.BackColor = System.Drawing.Color.PeachPuff;
            this.tabPageMultiBackup.Controls.Add(this.label12);
            this.tabPageMultiBackup.Controls.Add(this.MultiExportProgBar);
            this.tabPageMultiBackup.Controls.Add(this.MultiExportFilePathButton);
            this.tabPageMultiBackup.Controls.Add(this.label11);
            this.tabPageMultiBackup.Controls.Add(this.MultiExportFilePathTextBox);
            this.tabPageMultiBackup.Controls.Add(this.BackupAllButton);
            this.tabPageMultiBackup.Controls.Add(this.ListBoxSelected);
            this.tabPageMultiBackup.Controls.Add(this.label9);
            this.tabPageMultiBackup.Controls.Add(this.MailConfirmButton);
            this.tabPageMultiBackup.Controls.Add(this.RefreshButton);
            this.tabPageMultiBackup.Controls.Add(this.listBoxMail);
            this.tabPageMultiBackup.Location = new System.Drawing.Point(4, 22);
            this.tabPageMultiBackup.Name = "tabPageMultiBackup";
            this.tabPageMultiBackup.Size = new System.Drawing.Size(468, 429);
            this.tabPageMultiBackup.TabIndex = 4;
            this.tabPageMultiBackup.Text = "Multiple Backup";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(28, 342);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 13);
            this.label12.TabIndex = 19;
            this.label12.Text = "Progress";
            // 
            // MultiExportProgBar
            // 
            this.MultiExportProgBar.Location = new System.Drawing.Point(29, 357);
            this.MultiExportProgBar.Name = "MultiExportProgBar";
            this.MultiExportProgBar.Size = new System.Drawing.Size(310, 27);
            this.MultiExportProgBar.TabIndex = 18;
            // 
            // MultiExportFilePathButton
            // 
            this.MultiExportFilePathButton.Location = new System.Drawing.Point(354, 311);
            this.MultiExportFilePathButton.Name = "MultiExportFilePathButton";
            this.MultiExportFilePathButton.Size = new System.Drawing.Size(55, 20);
            this.MultiExportFilePathButton.TabIndex = 17;
            this.MultiExportFilePathButton.Text = "Path";
            this.MultiExportFilePathButton.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(26, 295);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(149, 13);
            this.label11.TabIndex = 16;
            this.label11.Text = "Percorso dove salvare file .pst";
            // 
            // MultiExportFilePathTextBox
            // 
            this.MultiExportFilePathTextBox.Location = new System.Drawing.Point(29, 311);
            this.MultiExportFilePathTextBox.Name = "MultiExportFilePathTextBox";
            this.MultiExportFilePathTextBox.Size = new System.Drawing.Size(310, 20);
            this.MultiExportFilePathTextBox.TabIndex = 15;
            // 
            // BackupAllButton
            // 
            this.BackupAllButton.Location = new System.Drawing.Point(354, 206);
            this.BackupAllButton.Name = "BackupAllButton";
            this.BackupAllButton.Size = new System.Drawing.Size(55, 36);
            this.BackupAllButton.TabIndex = 14;
            this.BackupAllButton.Text = "Backup All";
            this.BackupAllButton.UseVisualStyleBackColor = true;
            // 
            // ListBoxSelected
            // 
            this.ListBoxSelected.FormattingEnabled = true;
            this.ListBoxSelected.Location = new System.Drawing.Point(29, 180);
            this.ListBoxSelected.Name = "ListBoxSelected";
            this.ListBoxSelected.ScrollAlwaysVisible = true;
            this.ListBoxSelected.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.ListBoxSelected.Size = new System.Drawing.Size(310, 95);
            this.ListBoxSelected.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 14);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(313, 39);
            this.label9.TabIndex = 12;
            this.label9.Text = "1) Clicca sul tasto Refresh per vedere le mail disponibili nel server\r\n2) Seleziona" +
    " le mail che desideri\r\n3) Clicca sul tasto Confirm per confermare la selezione";
            // 
            // MailConfirmButton
            // 
            this.MailConfirmButton.Location = new System.Drawing.Point(354, 112);
            this.MailConfirmButton.Name = "MailConfirmButton";
            this.MailConfirmButton.Size = new System.Drawing.Size(55, 28);
            this.MailConfirmButton.TabIndex = 11;
            this.MailConfirmButton.Text = "Confirm";
            this.MailConfirmButton.UseVisualStyleBackColor = true;
            // 
            // RefreshButton
            // 
            this.RefreshButton.Location = new System.Drawing.Point(354, 72);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(55, 27);
            this.RefreshButton.TabIndex = 10;
            this.RefreshButton.Text = "Refresh";
            this.RefreshButton.UseVisualStyleBackColor = true;
            // 
            // listBoxMail
            // 
            this.listBoxMail.FormattingEnabled = true;
            this.listBoxMail.Location = new System.Drawing.Point(29, 60);
            this.listBoxMail.Name = "listBoxMail";
            this.listBoxMail.ScrollAlwaysVisible = true;
            this.listBoxMail.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxMail.Size = new System.Drawing.Size(310, 95);
            this.listBoxMail.TabIndex = 9;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.BackColor = System.Drawing.Color.Thistle;
            this.tabPageSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSettings.Controls.Add(this.CredChangeButton);
            this.tabPageSettings.Controls.Add(this.TestCredButton);
            this.tabPageSettings.Controls.Add(this.label14);
            this.tabPageSettings.Controls.Add(this.labelpw);
            this.tabPageSettings.Controls.Add(this.label13);
            this.tabPageSettings.Controls.Add(this.UsernameTextBox);
            this.tabPageSettings.Controls.Add(this.PasswordTextBox);
            this.tabPageSettings.Controls.Add(this.LogfolderButtonMultiExport);
            this.tabPageSettings.Controls.Add(this.label10);
            this.tabPageSettings.Controls.Add(this.MultiExportLogPathTextBox);
            this.tabPageSettings.Controls.Add(this.folderButtonExport);
            this.tabPageSettings.Controls.Add(this.label8);
            this.tabPageSettings.Controls.Add(this.ExportLogPathTextBox);
            this.tabPageSettings.Controls.Add(this.folderButtonImport);
            this.tabPageSettings.Controls.Add(this.label7);
            this.tabPageSettings.Controls.Add(this.ImportLogPathTextBox);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Size = new System.Drawing.Size(468, 429);
            this.tabPageSettings.TabIndex = 2;
            this.tabPageSettings.Text = "Impostazioni";
            // 
            // CredChangeButton
            // 
            this.CredChangeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CredChangeButton.Location = new System.Drawing.Point(278, 327);
            this.CredChangeButton.Name = "CredChangeButton";
            this.CredChangeButton.Size = new System.Drawing.Size(82, 23);
            this.CredChangeButton.TabIndex = 18;
            this.CredChangeButton.Text = "Change Cred";
            this.CredChangeButton.UseVisualStyleBackColor = true;
            // 
            // TestCredButton
            // 
            this.TestCredButton.Location = new System.Drawing.Point(174, 327);
            this.TestCredButton.Name = "TestCredButton";
            this.TestCredButton.Size = new System.Drawing.Size(79, 23);
            this.TestCredButton.TabIndex = 17;
            this.TestCredButton.Text = "Verifica";
            this.TestCredButton.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(24, 235);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(215, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "INSERIRE LE CREDENZIALI DI ACCESSO";
            // 
            // labelpw
            // 
            this.labelpw.AutoSize = true;
            this.labelpw.BackColor = System.Drawing.Color.Transparent;
            this.labelpw.Location = new System.Drawing.Point(91, 305);
            this.labelpw.Name = "labelpw";
            this.labelpw.Size = new System.Drawing.Size(53, 13);
            this.labelpw.TabIndex = 15;
            this.labelpw.Text = "Password";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(90, 268);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Username";
            // 
            // UsernameTextBox
            // 
            this.UsernameTextBox.Location = new System.Drawing.Point(146, 265);
            this.UsernameTextBox.Name = "UsernameTextBox";
            this.UsernameTextBox.Size = new System.Drawing.Size(237, 20);
            this.UsernameTextBox.TabIndex = 12;
            this.UsernameTextBox.Text = "NomeDominio\\nomeutente";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(146, 302);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(237, 20);
            this.PasswordTextBox.TabIndex = 13;
            // 
            // LogfolderButtonMultiExport
            // 
            this.LogfolderButtonMultiExport.Location = new System.Drawing.Point(341, 170);
            this.LogfolderButtonMultiExport.Name = "LogfolderButtonMultiExport";
            this.LogfolderButtonMultiExport.Size = new System.Drawing.Size(42, 20);
            this.LogfolderButtonMultiExport.TabIndex = 8;
            this.LogfolderButtonMultiExport.Text = "Path";
            this.LogfolderButtonMultiExport.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 154);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(147, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "Percorso File Log Multi-Export";
            // 
            // MultiExportLogPathTextBox
            // 
            this.MultiExportLogPathTextBox.Enabled = false;
            this.MultiExportLogPathTextBox.Location = new System.Drawing.Point(24, 170);
            this.MultiExportLogPathTextBox.Name = "MultiExportLogPathTextBox";
            this.MultiExportLogPathTextBox.Size = new System.Drawing.Size(311, 20);
            this.MultiExportLogPathTextBox.TabIndex = 6;
            // 
            // folderButtonExport
            // 
            this.folderButtonExport.Location = new System.Drawing.Point(341, 106);
            this.folderButtonExport.Name = "folderButtonExport";
            this.folderButtonExport.Size = new System.Drawing.Size(42, 20);
            this.folderButtonExport.TabIndex = 5;
            this.folderButtonExport.Text = "Path";
            this.folderButtonExport.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Percorso File Log Export";
            // 
            // ExportLogPathTextBox
            // 
            this.ExportLogPathTextBox.Enabled = false;
            this.ExportLogPathTextBox.Location = new System.Drawing.Point(24, 106);
            this.ExportLogPathTextBox.Name = "ExportLogPathTextBox";
            this.ExportLogPathTextBox.Size = new System.Drawing.Size(312, 20);
            this.ExportLogPathTextBox.TabIndex = 3;
            // 
            // folderButtonImport
            // 
            this.folderButtonImport.BackColor = System.Drawing.Color.Transparent;
            this.folderButtonImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.folderButtonImport.Location = new System.Drawing.Point(341, 43);
            this.folderButtonImport.Name = "folderButtonImport";
            this.folderButtonImport.Size = new System.Drawing.Size(42, 20);
            this.folderButtonImport.TabIndex = 2;
            this.folderButtonImport.Text = "Path";
            this.folderButtonImport.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(121, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Percorso File Log Import";
            // 
            // ImportLogPathTextBox
            // 
            this.ImportLogPathTextBox.Enabled = false;
            this.ImportLogPathTextBox.Location = new System.Drawing.Point(24, 43);
            this.ImportLogPathTextBox.Name = "ImportLogPathTextBox";
            this.ImportLogPathTextBox.Size = new System.Drawing.Size(311, 20);
            this.ImportLogPathTextBox.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 455);
            this.Controls.Add(this.tabControl);
            this.Name = "Form1";
            this.Text = "Exchange Backup";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageBackup.ResumeLayout(false);
            this.tabPageBackup.PerformLayout();
            this.tabPageImport.ResumeLayout(false);
            this.tabPageImport.PerformLayout();
            this.tabPageMultiBackup.ResumeLayout(false);
            this.tabPageMultiBackup.PerformLayout();
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageBackup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar ExportProgressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNomeOutput;
        private System.Windows.Forms.Label lblPercorsoDest;
        private System.Windows.Forms.TextBox txtPercorsoDest;
        private System.Windows.Forms.Label lblNomeCasella;
        private System.Windows.Forms.TextBox txtNomeCasella;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.TabPage tabPageImport;
        private System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ProgressBar ImportProgressBar;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox nomefileimportTbox;
        private System.Windows.Forms.TextBox percorsoImportTBox;
        private System.Windows.Forms.TextBox nameImportTBox;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox ImportLogPathTextBox;
        private System.Windows.Forms.Button folderButtonImport;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ExportLogPathTextBox;
        private System.Windows.Forms.Button folderButtonExport;
        private System.Windows.Forms.TabPage tabPageMultiBackup;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button MailConfirmButton;
        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.ListBox listBoxMail;
        private System.Windows.Forms.Button BackupAllButton;
        private System.Windows.Forms.ListBox ListBoxSelected;
        private System.Windows.Forms.Button LogfolderButtonMultiExport;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox MultiExportLogPathTextBox;
        private System.Windows.Forms.Button MultiExportFilePathButton;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox MultiExportFilePathTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ProgressBar MultiExportProgBar;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelpw;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.TextBox UsernameTextBox;
        public System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.Button TestCredButton;
        private System.Windows.Forms.Button CredChangeButton;
        private System.Windows.Forms.CheckBox checkBoxDateFilter;
        private System.Windows.Forms.DateTimePicker dateTimeFilter;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox checkBoxFolderFilter;
        private System.Windows.Forms.CheckedListBox checkedListBoxFolders;
    }
}
