using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetSend.NET;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetSend.Tests
{
	// Drives the real MainForm in a working folder of its own and answers its message boxes.
	public abstract class FormTest : IDisposable
	{
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "netsend-" + Guid.NewGuid().ToString("N"));
		protected MainForm form;
		// "caption: text" of each message box answered during the last action
		protected readonly List<string> boxes = new List<string>();

		protected FormTest()
		{
			Directory.CreateDirectory(dir);
			Environment.CurrentDirectory = dir;
		}

		public void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				f.Dispose();
			Environment.CurrentDirectory = Path.GetTempPath();
			Directory.Delete(dir, true);
		}

		protected string Open(DialogResult answer = DialogResult.OK)
		{
			string shown = Answer(answer, () => form = new MainForm());
			form.Show();
			return shown;
		}

		protected T Get<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];
		protected ListView Recs => Get<ListView>("lvRecs");
		protected TreeView Groups => Get<TreeView>("tvGroups");
		protected string[] Names => Recs.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).ToArray();
		protected TreeNode Group(string name) => Groups.Nodes.Cast<TreeNode>().First(n => n.Text == name);
		protected string[] Members(string group) => Group(group).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

		// Clicks the button, answers each message box it opens and returns them, one a line.
		protected string Click(string button, DialogResult answer = DialogResult.OK)
		{
			return Answer(answer, () => Get<Button>(button).PerformClick());
		}

		protected string Answer(DialogResult answer, Action action)
		{
			boxes.Clear();
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
					{
						boxes.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
						f.DialogResult = answer;
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			// takes the quit message that Exit leaves, so it does not end the next message box
			Application.DoEvents();
			return string.Join("\n", boxes);
		}

		// Raises a control's event as the mouse would, through its protected On... method.
		protected static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		protected void Select(params string[] names)
		{
			foreach (ListViewItem i in Recs.Items)
				i.Selected = names.Contains(i.Text);
		}

		protected string AddRecipient(string name, string desc = "")
		{
			Click("btnRAdd");
			Get<TextBox>("tbRecipient").Text = name;
			Get<TextBox>("tbDesc").Text = desc;
			return Click("btnRYes");
		}

		protected string AddGroup(string name)
		{
			Click("btnGAdd");
			Get<TextBox>("tbGroup").Text = name;
			return Click("btnGYes");
		}

		// Selects the recipients and the group, then confirms the add-to-group button's question.
		protected string AddToGroup(string group, params string[] names)
		{
			Select(names);
			Groups.SelectedNode = Group(group);
			return Click("btnAddRec2Grp", DialogResult.Yes);
		}
	}
}
