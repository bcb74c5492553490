using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Text;

namespace NetSend.NET
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox gbRecs;
		private System.Windows.Forms.TextBox tbRecipient;
		private System.Windows.Forms.Button btnRYes;
		private System.Windows.Forms.Button btnRNo;
		private System.Windows.Forms.Button btnRAdd;
		private System.Windows.Forms.Button btnREdit;
		private System.Windows.Forms.Button btnRDelete;
		private System.Windows.Forms.TextBox tbMsg;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.Button btnExit;
		private System.Data.DataSet dataSet;
		private string m_sRecSave;
		private System.Windows.Forms.TreeNode m_tnGrpSave;
		private bool m_bChanged;
		private System.Data.DataTable m_dtRecs;
		private System.Data.DataTable m_dtGroups;
		private System.Windows.Forms.GroupBox gbMsg;
		private System.Windows.Forms.GroupBox gbGroups;
		private System.Windows.Forms.Button btnGDelete;
		private System.Windows.Forms.Button btnGAdd;
		private System.Windows.Forms.Button btnGNo;
		private System.Windows.Forms.Button btnGYes;
		private System.Windows.Forms.TextBox tbGroup;
		private System.Windows.Forms.TreeView tvGroups;
		private System.Windows.Forms.Button btnGEdit;
		private System.Windows.Forms.Button btnAddRec2Grp;
		private System.Data.DataTable m_dtRef;
		private System.Windows.Forms.GroupBox gbHelpNotes;
		private System.Windows.Forms.Label txt1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView lvRecs;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.TextBox tbDesc;
		private System.Windows.Forms.CheckBox chbRecs;
		private System.Windows.Forms.CheckBox chbGrps;

		// localisation ressource manager
		private System.Resources.ResourceManager m_resMan;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// resource manager for localisation purposes
			m_resMan = new ResourceManager("NetSend.NET.Strings", Assembly.GetExecutingAssembly());

			// Cleared before ReadData, so a newly created address book still counts as changed and
			// is offered for saving on exit.
			m_bChanged = false;

			// read recipients and groups, fill them into formular
			ReadData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Main
		// The main entry point for the application.
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}
		#endregion

		#region Fill Operations
		private void ReadData()
		{
			// read XML file into dataset
			ReadDataSet();

			// fill recipients
			FillRecs();
			
			//fill groups
			FillGroups();
		}

		private void ReadDataSet()
		{
			try
			{
				// The schema has to be read first, because it gives idr and idg their integer
				// type. The (int) casts in FillGroups depend on that type.
				dataSet.ReadXmlSchema("adr.xsd");
				dataSet.ReadXml("adr.xml");
			}
			catch(FileNotFoundException fnfe)
			{
				// A missing address book file starts an empty one, built in code with the same
				// tables.
				if(fnfe.FileName.EndsWith("adr.xsd") || fnfe.FileName.EndsWith("adr.xml"))
					CreateNewDataSet();
			}
			catch(XmlException xe)
			{
				if(MessageBox.Show(xe.Message + "\nRecreate?", "XML Error", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.Yes)
					CreateNewDataSet();
			}

			// Table names must match the schema and CreateNewDataSet; "groups" is the membership
			// table and "group" holds the group names.
			m_dtRecs = dataSet.Tables["recipient"];
			m_dtGroups = dataSet.Tables["group"];
			m_dtRef = dataSet.Tables["groups"];
		}

		private void FillRecs()
		{
			lvRecs.BeginUpdate();
			lvRecs.Items.Clear();

			foreach(DataRow dr in m_dtRecs.Rows)
				lvRecs.Items.Add(new ListViewItem(new string[] {(string)dr["name"], (string)dr["desc"]}));

			lvRecs.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the whole tree, with one top node per group and one child per member. Called
		/// after any change that can remove members.
		/// </summary>
		private void FillGroups()
		{
			tvGroups.BeginUpdate();
			tvGroups.Nodes.Clear();
			
			TreeNode tnGroup;
			int iIDGroup;
			string sSelect;
			int iIDRec;
			DataRow[] drRecs;

			// go trough groups
			foreach(DataRow drGroup in m_dtGroups.Rows)
			{
				// A deleted group stays in Rows until the changes are accepted; its name can't be read.
				if(drGroup.RowState == DataRowState.Deleted)
					continue;

				// extract group name
				tnGroup = tvGroups.Nodes.Add((string)drGroup["name"]);
				
				// extract group id
				iIDGroup = (int)drGroup["idg"];
				// Integer filter that needs no quoting; for id 3 this is "idg = 3".
				sSelect = "idg = " + iIDGroup.ToString();
				
				// select all recipients references in this group
				foreach(DataRow drGroups in m_dtRef.Select(sSelect))
				{
					iIDRec = (int)drGroups["idr"];
					sSelect = "idr = " + iIDRec.ToString();

					// get one exactly one recipient for this ID
					drRecs = m_dtRecs.Select(sSelect);
					// A reference whose recipient row is gone is left out of the tree.
					if(drRecs.Length == 1)
						tnGroup.Nodes.Add((string)drRecs[0]["name"]);
				}
			}

			tvGroups.EndUpdate();
		}

		/// <summary>
		/// Replaces the data set with three empty tables and their keys and relations; the table
		/// fields point at the new tables afterwards.
		/// </summary>
		private void CreateNewDataSet()
		{
			// dispose of old data and create new data set
			dataSet.Dispose();
			dataSet = new DataSet("dtRecipients");
			
			// table recipients - name (primary key), description
			//  - primary key is idr (id recipients)
			m_dtRecs = dataSet.Tables.Add("recipient");
			m_dtRecs.Columns.Add("idr", Type.GetType("System.Int32"));
			m_dtRecs.Columns.Add("name", Type.GetType("System.String"));
			m_dtRecs.Columns.Add("desc", Type.GetType("System.String"));
			// New rows get the next id from the column's seed and step, 0 and 1 by default.
			m_dtRecs.Columns["idr"].AutoIncrement = true;
			m_dtRecs.Columns["idr"].Unique = true;
			// A second recipient with the same name makes Rows.Add throw ConstraintException,
			// which the Yes handlers report. Every name lookup by Select relies on this.
			m_dtRecs.Columns["name"].Unique = true;
			m_dtRecs.PrimaryKey = new DataColumn[] { m_dtRecs.Columns["idr"] };
			m_dtRecs.Constraints[0].ConstraintName = "PK_Recs";

			// table groups - name (primary key)
			//  - primary key is idg (id groups)
			m_dtGroups = dataSet.Tables.Add("group");
			m_dtGroups.Columns.Add("idg", Type.GetType("System.Int32"));
			m_dtGroups.Columns.Add("name", Type.GetType("System.String"));
			m_dtGroups.Columns["idg"].AutoIncrement = true;
			m_dtGroups.Columns["idg"].Unique = true;
			m_dtGroups.Columns["name"].Unique = true;
			m_dtGroups.PrimaryKey = new DataColumn[] { m_dtGroups.Columns["idg"] };
			m_dtGroups.Constraints[0].ConstraintName = "PK_Groups";

			// table references - combination of idr and idg are foreign keys for tables recipients and groups
			//  - primary key is combination idg + idr
			m_dtRef = dataSet.Tables.Add("groups");
			m_dtRef.Columns.Add("idg", Type.GetType("System.Int32"));
			m_dtRef.Columns.Add("idr", Type.GetType("System.Int32"));
			// The pair is the key, so a recipient can be in a group only once; a repeat throws
			// ConstraintException in AddRecipientToGroup.
			m_dtRef.PrimaryKey = new DataColumn[] { m_dtRef.Columns["idg"], m_dtRef.Columns["idr"] };
			m_dtRef.Constraints[0].ConstraintName = "PK_Ref";

			// relations for foreign keys -> re-references
			dataSet.Relations.Add("FK_Rec", m_dtRecs.Columns["idr"], m_dtRef.Columns["idr"]);
			dataSet.Relations.Add("FK_Grp", m_dtGroups.Columns["idg"], m_dtRef.Columns["idg"]);

			// database changed
			m_bChanged = true;
		}

		/// <summary>
		/// The schema is written with the data so the next start reads typed columns and the same
		/// keys. Any write failure only shows a message.
		/// </summary>
		private void WriteData()
		{
			if(MessageBox.Show("Save changes?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					dataSet.WriteXmlSchema("adr.xsd");
					dataSet.WriteXml("adr.xml");
				}
				catch
				{
					MessageBox.Show("Write error", "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}
		#endregion

		#region Recipient
		private void btnRNo_Click(object sender, System.EventArgs e)
		{
			m_sRecSave = null;
			tbRecipient.Clear();
			tbDesc.Clear();
			lvRecs.Focus();
			EnableAEDCSButtons(true);
			EnableRecButtons(false);
		}

		private void btnRYes_Click(object sender, System.EventArgs e)
		{
			// empty name
			if(tbRecipient.TextLength == 0)
				return;

			// in case of exception in row modifikation or add -> catch block
			try
			{
				// add new recipient
				if(m_sRecSave == null)
				{
					DataRow drNew;

					drNew = m_dtRecs.NewRow();
					drNew["name"] = tbRecipient.Text;
					drNew["desc"] = tbDesc.Text;
					// Throws ConstraintException on a duplicate name before the list item is
					// added, so list and table stay in step.
					m_dtRecs.Rows.Add(drNew);

					lvRecs.Items.Add(new ListViewItem(new string[] {tbRecipient.Text, tbDesc.Text}));
				}
				else // edit selected recipient
				{
					string sRow;
					DataRow[] drSelRow;

					// select recipient in dataset
					sRow = "name = '"+EscapeFilter(lvRecs.SelectedItems[0].SubItems[0].Text)+"'";
					drSelRow = m_dtRecs.Select(sRow);

					// exactly one
					if(drSelRow.Length != 0)
					{
						// edit description and name
						drSelRow[0]["name"] = tbRecipient.Text;
						drSelRow[0]["desc"] = tbDesc.Text;
						lvRecs.SelectedItems[0].SubItems[0].Text = tbRecipient.Text;
						lvRecs.SelectedItems[0].SubItems[1].Text = tbDesc.Text;
					}

					// refill groups
					FillGroups();
				}
			
				// data changed
				m_bChanged = true;

				// disable edit
				m_sRecSave = null;
				tbRecipient.Clear();
				tbDesc.Clear();
				lvRecs.Focus();
				EnableAEDCSButtons(true);
				EnableRecButtons(false);
			}
			catch(ConstraintException)
			{
				MessageBox.Show("Recipient is already in the list.", "Recipient Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbRecipient.Focus();
			}
		}
		/// <summary>
		/// FillGroups runs afterwards because deleting a recipient can drop members from the tree.
		/// </summary>
		private void btnRDelete_Click(object sender, System.EventArgs e)
		{
			if(lvRecs.SelectedItems.Count <= 0)
				return;

			string sRow;
			DataRow[] drSelRow;

			// go for all selected items
			foreach(ListViewItem lvi in lvRecs.SelectedItems)
			{
				// select recipient in dataset
				sRow = "name = '"+EscapeFilter(lvi.SubItems[0].Text)+"'";
				drSelRow = m_dtRecs.Select(sRow);

				// one exactly
				if(drSelRow.Length != 0)
				{
					drSelRow[0].Delete();
					lvi.Remove();
				}
			}

			// refill groups
			FillGroups();

			// database changed
			m_bChanged = true;
		}

		private void btnRAdd_Click(object sender, System.EventArgs e)
		{
			EnableRecButtons(true);
			EnableAEDCSButtons(false);
			
			m_sRecSave = null;
			
			tbRecipient.Focus();
		}

		private void btnREdit_Click(object sender, System.EventArgs e)
		{
			// not one item selected -> nothing to edit
			if(lvRecs.SelectedItems.Count != 1)
				return;

			// pick selected item
			ListViewItem lvSelected = lvRecs.SelectedItems[0];

			// fill controls edit
			tbRecipient.Text = m_sRecSave = lvSelected.SubItems[0].Text;
			tbDesc.Text = lvSelected.SubItems[1].Text;

			// group edit
			EnableRecButtons(true);
			EnableAEDCSButtons(false);
			tbRecipient.Focus();
		}
		#endregion

		#region Send
		private void btnSend_Click(object sender, System.EventArgs e)
		{
			// nothing to send to
			if(lvRecs.SelectedItems.Count < 1 && tvGroups.SelectedNode == null)
			{
				NetSendMsgBox("sel_nothing_txt", "sel_nothing", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				lvRecs.Focus();
				return;
			}

			// check what to send checkboxes
			if(!chbGrps.Checked && !chbRecs.Checked)
			{
				NetSendMsgBox("checked_nothing_txt", "checked_nothing", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				chbRecs.Focus();
				return;
			}

			// create target list
			Cursor.Current = Cursors.WaitCursor;
			// Group members come first, then selected recipients not already among them.
			Array aTargets = CreateTargetArray();
			
			// delimiter, recipients string
			string sDelim = "\n--- Message sent by NetSend.Net " +  Application.ProductVersion + " ---";
			string sRecs = "--- Message sent to: ";
			
			foreach(string sRec in aTargets)
				sRecs += sRec + ", ";

			// Removes the trailing ", ": "a, b, " becomes "a, b".
			sRecs = sRecs.Remove(sRecs.Length-2, 2);
			sRecs += " ---";

			// concatenate message
			string sMsg = sRecs + "\n" + tbMsg.Text.Replace("\"", "'");
			string sMsgRes = "";
			
			// send to all targets
			foreach(string sRec in aTargets)
			{
				sMsgRes += sRec + " ... ";
				// Runs net send <name> "<text>". The whole text is one quoted argument, which is
				// why double quotes in the message were turned into single quotes.
				if(SendMessage("send " + sRec + " \"" + sMsg + sDelim + "\""))
					sMsgRes += "OK";
				else
					sMsgRes += "Error";
				
				// next line
				sMsgRes += "\n";
			}

			// info message
			Cursor.Current = Cursors.Default;
			string sInfoMsg = "Result of sending message.\n" + sMsgRes;
			
			// show result
			MessageBox.Show(sInfoMsg, "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
			tbMsg.Clear();
			tbMsg.Focus();
		}

		/// <summary>
		/// Sizes for the upper bound first. A group of 3 members plus 2 selected recipients gives 5
		/// slots; if one recipient is already a member, 4 are filled and the array is cut to 4.
		/// </summary>
		private Array CreateTargetArray()
		{
			Array aTargets = null;
			Array aGroup = null;
			int iCnt = 0;

			int iSum = 0;
			if(tvGroups.SelectedNode != null && chbGrps.Checked)
				iSum += tvGroups.SelectedNode.GetNodeCount(false);

			if(chbRecs.Checked)
				iSum += lvRecs.SelectedItems.Count;

			// Unfilled slots stay null and never match a name in Array.IndexOf.
			aTargets = Array.CreateInstance(typeof(string), iSum);

			if(tvGroups.SelectedNode != null && chbGrps.Checked)
			{
				aGroup = Array.CreateInstance(typeof(string), tvGroups.SelectedNode.GetNodeCount(false));
				for(TreeNode tnRec = tvGroups.SelectedNode.FirstNode; tnRec != null; tnRec = tnRec.NextNode)
					aGroup.SetValue(tnRec.Text, iCnt++);
			}

			if(aGroup != null)
				aGroup.CopyTo(aTargets, 0);

			if(chbRecs.Checked)
				foreach(ListViewItem lvi in lvRecs.SelectedItems)
					if(Array.IndexOf(aTargets, lvi.SubItems[0].Text) < 0)
						aTargets.SetValue(lvi.SubItems[0].Text, iCnt++);

			// drop unused slots of skipped duplicates
			if(iCnt < aTargets.Length)
			{
				// Trimming keeps null entries out of the send loop.
				Array aUsed = Array.CreateInstance(typeof(string), iCnt);
				Array.Copy(aTargets, aUsed, iCnt);
				aTargets = aUsed;
			}

			// return array with targets
			return aTargets;
		}

		/// <summary>
		/// Runs net.exe hidden and polls every 200 ms on the UI thread, so the form does not
		/// respond during a send. Exit code 0 counts as delivered.
		/// </summary>
		private bool SendMessage(string sMsg)
		{
			Process SendProcess = new Process();
			SendProcess.StartInfo.FileName = "net";
			SendProcess.StartInfo.Arguments = sMsg;
			SendProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			SendProcess.Start();

			// wait until the process has exited
			while(!SendProcess.HasExited)
				Thread.Sleep(200);

			// exit code 0 -> OK; the process handle is released before the result is returned
			int iExitCode = SendProcess.ExitCode;
			SendProcess.Dispose();
			if(iExitCode == 0)
				return true;
			else
				return false;
		}
		#endregion

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			tbMsg.Clear();
			chbGrps.Checked = false;
			chbRecs.Checked = false;
			tbMsg.Focus();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// The save prompt appears only after a change in this session.
			if(m_bChanged)
				WriteData();

			Application.Exit();		
		}

		private void btnAbout_Click(object sender, System.EventArgs e)
		{
			Form fAbout = new FAbout();
			fAbout.ShowDialog();
			fAbout.Dispose();
		}

		#region Buttons Enable
		// enable/disable buttons
		private void EnableAEDCSButtons(bool bEnable)
		{
			btnRAdd.Enabled = bEnable;
			btnREdit.Enabled = bEnable;
			btnRDelete.Enabled = bEnable;

			btnClear.Enabled = bEnable;
			btnSend.Enabled = bEnable;
		}

		// enable/disable recipient buttons
		private void EnableRecButtons(bool bEnable)
		{
			btnRYes.Enabled = bEnable;
			btnRNo.Enabled = bEnable;
				
			tbRecipient.Enabled = bEnable;
			tbDesc.Enabled = bEnable;

			// The list is locked while a recipient is being added or edited, so the selection
			// cannot move before Yes or No.
			lvRecs.Enabled = !bEnable;
		}

		// enable/disable AED buttons for groups
		private void EnableGrpAEDCSButtons(bool bEnable)
		{
			btnGAdd.Enabled = bEnable;
			btnGEdit.Enabled = bEnable;
			btnGDelete.Enabled = bEnable;
		}

		// enable/disable Yes/No buttons for groups
		private void EnableGrpButtons(bool bEnable)
		{
			btnGYes.Enabled = bEnable;
			btnGNo.Enabled = bEnable;
				
			tbGroup.Enabled = bEnable;
			tvGroups.Enabled = !bEnable;
		}
		#endregion

		#region Recipient Groups
		private void btnGAdd_Click(object sender, System.EventArgs e)
		{
			EnableGrpButtons(true);
			EnableGrpAEDCSButtons(false);

			m_tnGrpSave = null;
			
			tbGroup.Focus();
		}

		private void btnGEdit_Click(object sender, System.EventArgs e)
		{
			// something has to be selected
			TreeNode tnSel = tvGroups.SelectedNode;

			// null, no selection
			if(tnSel == null)
			{
				MessageBox.Show("Group has to be selected for this operation.", "Group Select", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tvGroups.Focus();
				return;
			}

			// select has to be top node
			if(tnSel.Parent != null)
			{
				MessageBox.Show("Only group, not recipient has to be selected.", "Group Select", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tvGroups.Focus();
				return;
			}
			
			// enable buttons, disable AECDS
			tbGroup.Text = tnSel.Text;
			// btnGYes_Click finds the group row by this node's text before renaming it.
			m_tnGrpSave = tnSel;
			EnableGrpButtons(true);
			EnableGrpAEDCSButtons(false);
			tbGroup.Focus();
		}

		private void btnGDelete_Click(object sender, System.EventArgs e)
		{
			// something has to be selected
			TreeNode tnSel = tvGroups.SelectedNode;

			// null, no selection
			if(tnSel == null)
			{
				MessageBox.Show("Group has to be selected for this operation.", "Group Select", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tvGroups.Focus();
				return;
			}

			// for message
			string sMsgText;
			// A child node stands for a membership; deleting it leaves the recipient in the
			// address book.
			if(tnSel.Parent != null)
				sMsgText = "recipient";
			else
				sMsgText = "group";
			
			// create message
			if(MessageBox.Show("Delete selected " + sMsgText + " from list?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The node is removed only when the data rows were found and deleted.
				if(DeleteRecOrGrp(tnSel))
				{
					tnSel.Remove();

					// database changed
					m_bChanged = true;
				}
			}
		}

		private bool DeleteRecOrGrp(TreeNode tnSel)
		{
			// group is selected
			if(tnSel.Parent == null)
				return DeleteGroup(tnSel);
			
			// recipient is selected
			return DeleteRecFromGroup(tnSel);
		}

		/// <summary>
		/// Deletes only the group row; with the cascading relations from CreateNewDataSet its
		/// memberships go too.
		/// </summary>
		private bool DeleteGroup(TreeNode tnSel)
		{
			DataRow[] drSelRowGrp;

			// select group in dataset
			string sRowGroup = "name = '" + EscapeFilter(tnSel.Text) + "'";
			drSelRowGrp = m_dtGroups.Select(sRowGroup);
		
			// group not found
			if(drSelRowGrp.Length == 0)
				return false;
			
			// go trough all selected rows, delete them
			foreach(DataRow drRow in drSelRowGrp)
				drRow.Delete();

			return true;
		}

		/// <summary>
		/// Finds the recipient by the node's text and the group by its parent's text. Names are
		/// unique, so any count but one aborts.
		/// </summary>
		private bool DeleteRecFromGroup(TreeNode tnSel)
		{
			DataRow[] drRecs;
			DataRow[] drGroups;
			DataRow[] drSelRowGrp;
			
			// select recipient in dataset
			string sRowRec = "name = '" + EscapeFilter(tnSel.Text) + "'";
			drRecs = m_dtRecs.Select(sRowRec);

			// nothing found
			if(drRecs.Length != 1)
				return false;

			// select group in dataset
			string sRowGroup = "name = '" + EscapeFilter(tnSel.Parent.Text) + "'";
			drGroups = m_dtGroups.Select(sRowGroup);

			// nothing found
			if(drGroups.Length != 1)
				return false;
			
			// select reference in dataset
			string sRowSelect = "idr = " + drRecs[0]["idr"].ToString() + " and idg = " + drGroups[0]["idg"].ToString();
			drSelRowGrp = m_dtRef.Select(sRowSelect);
		
			// delete selected reference
			foreach(DataRow drRow in drSelRowGrp)
				drRow.Delete();

			return true;
		}

		private void btnGNo_Click(object sender, System.EventArgs e)
		{
			m_tnGrpSave = null;
			tbGroup.Clear();
			tvGroups.Focus();
			EnableGrpAEDCSButtons(true);
			EnableGrpButtons(false);
		}

		private void btnGYes_Click(object sender, System.EventArgs e)
		{
			// in case of exception in row modifikation or add -> catch block
			try
			{
				// add new group
				if(m_tnGrpSave == null)
				{
					DataRow drNew;

					drNew = m_dtGroups.NewRow();
					drNew["name"] = tbGroup.Text;
					m_dtGroups.Rows.Add(drNew);

					// Added after Rows.Add, so a duplicate name never reaches the tree.
					tvGroups.Nodes.Add(tbGroup.Text);
				}
				else // edit selected group
				{
					string sRow;
					DataRow[] drSelRow;

					// select recipient in dataset
					sRow = "name = '"+EscapeFilter(m_tnGrpSave.Text)+"'";
					drSelRow = m_dtGroups.Select(sRow);

					// edit name
					drSelRow[0]["name"] = tbGroup.Text;
					// Renamed after the row, so a duplicate name leaves the node text unchanged.
					m_tnGrpSave.Text = tbGroup.Text;
				}
			
				// data changed
				m_bChanged = true;

				// disable edit
				m_tnGrpSave = null;
				tbGroup.Clear();
				tvGroups.Focus();
				EnableGrpAEDCSButtons(true);
				EnableGrpButtons(false);
			}
			catch(ConstraintException)
			{
				MessageBox.Show("Group is already in the list.", "Group Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tbGroup.Focus();
			}
		}
		#endregion

		private void btnAddRec2Grp_Click(object sender, System.EventArgs e)
		{
			// no tree-view selected -> you have to select a group
			if(tvGroups.SelectedNode == null)
			{
				NetSendMsgBox("sel_no_grp_txt", "sel_grp", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tvGroups.Focus();
				return;
			}
			
			// selected "recipient"
			if(tvGroups.SelectedNode.Parent != null)
			{
				NetSendMsgBox("sel_rec_no_grp_txt", "sel_grp", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				tvGroups.Focus();
				return;
			}

			// lv nothing selected
			if(lvRecs.SelectedItems.Count < 1)
			{
				NetSendMsgBox("sel_no_rec_txt", "sel_rec", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				lvRecs.Focus();
				return;
			}

			// get info for message
			string sGroup = tvGroups.SelectedNode.Text;
			string sRecipients = "";
			int iCnt = 0;
			foreach(ListViewItem lvi in lvRecs.SelectedItems)
			{
				// A line break goes before every fifth name; with 7 names the breaks come before
				// the 1st and the 6th.
				if(iCnt % 5 == 0)
					sRecipients += "\n";

				sRecipients += lvi.SubItems[0].Text + ", ";
				iCnt ++;
			}

			// Drops the last ", "; at least one name is present after the check above.
			sRecipients = sRecipients.Remove(sRecipients.Length-2, 2);

			// create MessageBox
			if(MessageBox.Show("Add next recipients to group '" + sGroup + "':\n" + sRecipients + "?", "Add Recipients to Group", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// add one by one to database and to group
				foreach(ListViewItem lvi in lvRecs.SelectedItems)
					if(AddRecipientToGroup(lvi.SubItems[0].Text, sGroup))
						tvGroups.SelectedNode.Nodes.Add(lvi.SubItems[0].Text);
			}
		}

		/// <summary>
		/// Adds one membership by names. Returns false when either name does not match exactly one
		/// row or the pair already exists; callers add a tree node only on true.
		/// </summary>
		bool AddRecipientToGroup(string sRec, string sGroup)
		{
			bool bReturn = true;
			string sRow;
			DataRow[] drSelRow;
			
			// create in memory row, fill it
			DataRow drNew;

			// The new row stays outside the table until Rows.Add, so an early false leaves the
			// table unchanged.
			drNew = m_dtRef.NewRow();

			// recipient to row
			sRow = "name = '" + EscapeFilter(sRec) + "'";
			drSelRow = m_dtRecs.Select(sRow);

			// one exactly
			if(drSelRow.Length != 1)
				bReturn = false;
			else
			{
				drNew["idr"] = drSelRow[0]["idr"];
				
				// group to row
				sRow = "name = '" + EscapeFilter(sGroup) + "'";
				drSelRow = m_dtGroups.Select(sRow);

				// one exactly
				if(drSelRow.Length != 1)
					bReturn = false;
				else
					drNew["idg"] = drSelRow[0]["idg"];
			}

			// in case of exception in row modifikation or add -> catch block
			if(bReturn)
			{
				try
				{
					// add new reference
					m_dtRef.Rows.Add(drNew);
			
					// data changed
					m_bChanged = true;
				}
				catch(ConstraintException)
				{
					MessageBox.Show("Recipient '" + sRec + "' is already in group '" + sGroup + "'.", "Error Add Recipient", MessageBoxButtons.OK, MessageBoxIcon.Information);
					bReturn = false;
				}
			}

			// false if the recipient was not added
			return bReturn;
		}

		// escape quotes of a value used in a DataTable filter expression
		private static string EscapeFilter(string sValue)
		{
			if(sValue == null)
				return sValue;

			// Inside a quoted filter literal a single quote is written twice: it's becomes
			// 'it''s'.
			return sValue.Replace("'", "''");
		}

		private void NetSendMsgBox(string sMsg, string sTitle, MessageBoxButtons btnMsg, MessageBoxIcon icoMsg)
		{
			// Keys are looked up in NetSend.NET.Strings for the current UI culture; a missing key
			// gives null text.
			MessageBox.Show(m_resMan.GetString(sMsg), m_resMan.GetString(sTitle), btnMsg, icoMsg);
		}

		private void lvRecs_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// right button -> deselect all selected items
			if(e.Button == MouseButtons.Right)
			{
				foreach(ListViewItem lvi in lvRecs.SelectedItems)
					lvi.Selected = false;

				return;
			}

			// other button -> start drag, had to be selected
			if(lvRecs.SelectedItems.Count > 0)
			{
				// sRecs is the text object which is sent
				string sRecs = "";
				// Each name ends with a newline; the drop handler passes this text to
				// ConvertText2Strings.
				foreach(ListViewItem lvi in lvRecs.SelectedItems)
					sRecs += lvi.SubItems[0].Text + "\n";

				// source accepts text-dropping
				lvRecs.DoDragDrop(sRecs, DragDropEffects.Copy);
			}
		}

		private void tvGroups_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent("Text"))
				e.Effect = DragDropEffects.Copy;
		}

		private void tvGroups_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// convert the point to client coordinates
			Point ptNode = new Point(e.X, e.Y);
			ptNode = tvGroups.PointToClient(ptNode);

			// get the current node, if exists
			TreeNode tn = tvGroups.GetNodeAt(ptNode);
			if(tn == null)
				return;

			// if parent is not null (node is leaf) set parent node instead
			TreeNode tnParNode = tn.Parent;
			// Dropping on a member adds to that member's group.
			if(tnParNode == null)
				tnParNode = tn;

			// extract text out of message
			string[] sRecs = ConvertText2Strings((string)e.Data.GetData("Text"));

			// add all recipients into group
			string sGroup = tnParNode.Text;

			foreach(string sRec in sRecs)
				if(AddRecipientToGroup(sRec, sGroup))
					tnParNode.Nodes.Add(sRec);
		}

		// split the dragged text, one name per line, back into the names
		private string[] ConvertText2Strings(string sText)
		{
			return sText.Split(new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		}

		private void tvGroups_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				// deselect all selected items in TreeView
				tvGroups.SelectedNode = null;
				chbGrps.Checked = false;
			}
		}

		private void lvRecs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lvRecs.SelectedItems.Count > 0)
				chbRecs.Checked = true;
			else
				chbRecs.Checked = false;
		}

		/// <summary>
		/// An empty group or a member node leaves the checkbox as it is.
		/// </summary>
		private void tvGroups_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// select checkbox if any node selected
			if(tvGroups.SelectedNode.Nodes.Count > 0)
				chbGrps.Checked = true;
		}
	}
}
