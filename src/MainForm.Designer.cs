namespace NetSend.NET
{
	public partial class MainForm
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbRecs = new System.Windows.Forms.GroupBox();
			this.lvRecs = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.tbRecipient = new System.Windows.Forms.TextBox();
			this.tbDesc = new System.Windows.Forms.TextBox();
			this.btnRAdd = new System.Windows.Forms.Button();
			this.btnREdit = new System.Windows.Forms.Button();
			this.btnRDelete = new System.Windows.Forms.Button();
			this.btnRYes = new System.Windows.Forms.Button();
			this.btnRNo = new System.Windows.Forms.Button();
			this.gbGroups = new System.Windows.Forms.GroupBox();
			this.tvGroups = new System.Windows.Forms.TreeView();
			this.tbGroup = new System.Windows.Forms.TextBox();
			this.btnGAdd = new System.Windows.Forms.Button();
			this.btnGEdit = new System.Windows.Forms.Button();
			this.btnGDelete = new System.Windows.Forms.Button();
			this.btnGYes = new System.Windows.Forms.Button();
			this.btnGNo = new System.Windows.Forms.Button();
			this.btnAddRec2Grp = new System.Windows.Forms.Button();
			this.gbMsg = new System.Windows.Forms.GroupBox();
			this.tbMsg = new System.Windows.Forms.TextBox();
			this.chbRecs = new System.Windows.Forms.CheckBox();
			this.chbGrps = new System.Windows.Forms.CheckBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.gbHelpNotes = new System.Windows.Forms.GroupBox();
			this.txt1 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAbout = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.dataSet = new System.Data.DataSet();
			this.SuspendLayout();
			//
			// gbRecs
			//
			this.gbRecs.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lvRecs, this.tbRecipient, this.tbDesc, this.btnRAdd, this.btnREdit, this.btnRDelete, this.btnRYes, this.btnRNo});
			this.gbRecs.Location = new System.Drawing.Point(8, 8);
			this.gbRecs.Name = "gbRecs";
			this.gbRecs.Size = new System.Drawing.Size(320, 320);
			this.gbRecs.Text = "Recipients";
			//
			// lvRecs
			//
			this.lvRecs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colName, this.colDescription});
			this.lvRecs.FullRowSelect = true;
			this.lvRecs.HideSelection = false;
			this.lvRecs.Location = new System.Drawing.Point(8, 20);
			this.lvRecs.Name = "lvRecs";
			this.lvRecs.Size = new System.Drawing.Size(304, 180);
			this.lvRecs.View = System.Windows.Forms.View.Details;
			this.lvRecs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvRecs_MouseDown);
			this.lvRecs.SelectedIndexChanged += new System.EventHandler(this.lvRecs_SelectedIndexChanged);
			//
			// colName, colDescription
			//
			this.colName.Text = "Name";
			this.colName.Width = 120;
			this.colDescription.Text = "Description";
			this.colDescription.Width = 170;
			//
			// tbRecipient, tbDesc
			//
			this.tbRecipient.Enabled = false;
			this.tbRecipient.Location = new System.Drawing.Point(8, 208);
			this.tbRecipient.Name = "tbRecipient";
			this.tbRecipient.Size = new System.Drawing.Size(120, 20);
			this.tbDesc.Enabled = false;
			this.tbDesc.Location = new System.Drawing.Point(136, 208);
			this.tbDesc.Name = "tbDesc";
			this.tbDesc.Size = new System.Drawing.Size(176, 20);
			//
			// btnRAdd, btnREdit, btnRDelete, btnRYes, btnRNo
			//
			this.btnRAdd.Location = new System.Drawing.Point(8, 240);
			this.btnRAdd.Name = "btnRAdd";
			this.btnRAdd.Text = "Add";
			this.btnRAdd.Click += new System.EventHandler(this.btnRAdd_Click);
			this.btnREdit.Location = new System.Drawing.Point(88, 240);
			this.btnREdit.Name = "btnREdit";
			this.btnREdit.Text = "Edit";
			this.btnREdit.Click += new System.EventHandler(this.btnREdit_Click);
			this.btnRDelete.Location = new System.Drawing.Point(168, 240);
			this.btnRDelete.Name = "btnRDelete";
			this.btnRDelete.Text = "Delete";
			this.btnRDelete.Click += new System.EventHandler(this.btnRDelete_Click);
			this.btnRYes.Enabled = false;
			this.btnRYes.Location = new System.Drawing.Point(8, 280);
			this.btnRYes.Name = "btnRYes";
			this.btnRYes.Text = "Yes";
			this.btnRYes.Click += new System.EventHandler(this.btnRYes_Click);
			this.btnRNo.Enabled = false;
			this.btnRNo.Location = new System.Drawing.Point(88, 280);
			this.btnRNo.Name = "btnRNo";
			this.btnRNo.Text = "No";
			this.btnRNo.Click += new System.EventHandler(this.btnRNo_Click);
			//
			// gbGroups
			//
			this.gbGroups.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tvGroups, this.tbGroup, this.btnGAdd, this.btnGEdit, this.btnGDelete, this.btnGYes, this.btnGNo, this.btnAddRec2Grp});
			this.gbGroups.Location = new System.Drawing.Point(336, 8);
			this.gbGroups.Name = "gbGroups";
			this.gbGroups.Size = new System.Drawing.Size(256, 320);
			this.gbGroups.Text = "Groups";
			//
			// tvGroups
			//
			this.tvGroups.AllowDrop = true;
			this.tvGroups.HideSelection = false;
			this.tvGroups.Location = new System.Drawing.Point(8, 20);
			this.tvGroups.Name = "tvGroups";
			this.tvGroups.Size = new System.Drawing.Size(240, 180);
			this.tvGroups.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvGroups_DragEnter);
			this.tvGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvGroups_DragDrop);
			this.tvGroups.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvGroups_MouseDown);
			this.tvGroups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGroups_AfterSelect);
			//
			// tbGroup
			//
			this.tbGroup.Enabled = false;
			this.tbGroup.Location = new System.Drawing.Point(8, 208);
			this.tbGroup.Name = "tbGroup";
			this.tbGroup.Size = new System.Drawing.Size(240, 20);
			//
			// btnGAdd, btnGEdit, btnGDelete, btnGYes, btnGNo, btnAddRec2Grp
			//
			this.btnGAdd.Location = new System.Drawing.Point(8, 240);
			this.btnGAdd.Name = "btnGAdd";
			this.btnGAdd.Text = "Add";
			this.btnGAdd.Click += new System.EventHandler(this.btnGAdd_Click);
			this.btnGEdit.Location = new System.Drawing.Point(88, 240);
			this.btnGEdit.Name = "btnGEdit";
			this.btnGEdit.Text = "Edit";
			this.btnGEdit.Click += new System.EventHandler(this.btnGEdit_Click);
			this.btnGDelete.Location = new System.Drawing.Point(168, 240);
			this.btnGDelete.Name = "btnGDelete";
			this.btnGDelete.Text = "Delete";
			this.btnGDelete.Click += new System.EventHandler(this.btnGDelete_Click);
			this.btnGYes.Enabled = false;
			this.btnGYes.Location = new System.Drawing.Point(8, 280);
			this.btnGYes.Name = "btnGYes";
			this.btnGYes.Text = "Yes";
			this.btnGYes.Click += new System.EventHandler(this.btnGYes_Click);
			this.btnGNo.Enabled = false;
			this.btnGNo.Location = new System.Drawing.Point(88, 280);
			this.btnGNo.Name = "btnGNo";
			this.btnGNo.Text = "No";
			this.btnGNo.Click += new System.EventHandler(this.btnGNo_Click);
			this.btnAddRec2Grp.Location = new System.Drawing.Point(168, 280);
			this.btnAddRec2Grp.Name = "btnAddRec2Grp";
			this.btnAddRec2Grp.Size = new System.Drawing.Size(80, 23);
			this.btnAddRec2Grp.Text = "To Group";
			this.btnAddRec2Grp.Click += new System.EventHandler(this.btnAddRec2Grp_Click);
			//
			// gbMsg
			//
			this.gbMsg.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tbMsg, this.chbRecs, this.chbGrps, this.btnSend, this.btnClear});
			this.gbMsg.Location = new System.Drawing.Point(8, 336);
			this.gbMsg.Name = "gbMsg";
			this.gbMsg.Size = new System.Drawing.Size(416, 136);
			this.gbMsg.Text = "Message";
			//
			// tbMsg
			//
			this.tbMsg.Location = new System.Drawing.Point(8, 20);
			this.tbMsg.Multiline = true;
			this.tbMsg.Name = "tbMsg";
			this.tbMsg.Size = new System.Drawing.Size(296, 108);
			//
			// chbRecs, chbGrps, btnSend, btnClear
			//
			this.chbRecs.Location = new System.Drawing.Point(316, 20);
			this.chbRecs.Name = "chbRecs";
			this.chbRecs.Text = "Recipients";
			this.chbGrps.Location = new System.Drawing.Point(316, 44);
			this.chbGrps.Name = "chbGrps";
			this.chbGrps.Text = "Groups";
			this.btnSend.Location = new System.Drawing.Point(316, 72);
			this.btnSend.Name = "btnSend";
			this.btnSend.Text = "Send";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			this.btnClear.Location = new System.Drawing.Point(316, 104);
			this.btnClear.Name = "btnClear";
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			//
			// gbHelpNotes
			//
			this.gbHelpNotes.Controls.AddRange(new System.Windows.Forms.Control[] {this.txt1, this.label1});
			this.gbHelpNotes.Location = new System.Drawing.Point(432, 336);
			this.gbHelpNotes.Name = "gbHelpNotes";
			this.gbHelpNotes.Size = new System.Drawing.Size(160, 100);
			this.gbHelpNotes.Text = "Help";
			//
			// txt1, label1
			//
			this.txt1.Location = new System.Drawing.Point(8, 20);
			this.txt1.Name = "txt1";
			this.txt1.Size = new System.Drawing.Size(144, 40);
			this.txt1.Text = "Drag recipients onto a group to add them.";
			this.label1.Location = new System.Drawing.Point(8, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 32);
			this.label1.Text = "Right-click a list to deselect.";
			//
			// btnAbout, btnExit
			//
			this.btnAbout.Location = new System.Drawing.Point(432, 444);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Text = "About";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			this.btnExit.Location = new System.Drawing.Point(516, 444);
			this.btnExit.Name = "btnExit";
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			//
			// MainForm
			//
			this.ClientSize = new System.Drawing.Size(600, 480);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.gbRecs, this.gbGroups, this.gbMsg, this.gbHelpNotes, this.btnAbout, this.btnExit});
			this.Name = "MainForm";
			this.Text = "NetSend.NET";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
