/*
 * Tests the group tree of MainForm, whose top-level nodes are groups and whose children are member
 * recipients. It covers adding and renaming groups with a duplicate check, and the selection rules
 * each group button enforces. It also covers deleting a whole group or a single membership, and
 * adding recipients to a group either with the To Group button or with a drag and drop raised
 * through the tree's protected event methods. Message box texts are compared exactly, so these
 * assertions fix the wording as well as the behaviour.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace NetSend.Tests
{
	public class GroupTests : FormTest
	{
		[Fact]
		public void AddsAndRenamesGroups()
		{
			Open();
			Assert.Equal("", AddGroup("team"));
			AddGroup("all");
			Assert.Equal("Group Error: Group is already in the list.", AddGroup("team"));
			// After the duplicate is rejected the edit stays open until No cancels it.
			Click("btnGNo");
			Groups.SelectedNode = Group("team");
			Click("btnGEdit");
			Get<TextBox>("tbGroup").Text = "crew";
			Click("btnGYes");
			// Renaming keeps the group in its place, ahead of the later "all".
			Assert.Equal(new[] { "crew", "all" }, new[] { Groups.Nodes[0].Text, Groups.Nodes[1].Text });

			Groups.SelectedNode = null;
			// Edit needs some node selected at all.
			Assert.Equal("Group Select: Group has to be selected for this operation.", Click("btnGEdit"));
			AddRecipient("anna");
			AddToGroup("all", "anna");
			Groups.SelectedNode = Group("all").Nodes[0];
			// A member's node is refused, so only a group node can be edited.
			Assert.Equal("Group Select: Only group, not recipient has to be selected.", Click("btnGEdit"));
		}

		[Fact]
		public void DeletesGroupOrMember()
		{
			Open();
			AddRecipient("anna");
			AddRecipient("bob");
			AddGroup("team");
			AddGroup("all");
			AddToGroup("team", "anna", "bob");
			AddToGroup("all", "anna", "bob");

			Groups.SelectedNode = Group("all");
			Assert.Equal("Delete: Delete selected group from list?", Click("btnGDelete", DialogResult.Yes));
			// Nodes[1] is bob, the second member added.
			Groups.SelectedNode = Group("team").Nodes[1];
			Assert.Equal("Delete: Delete selected recipient from list?", Click("btnGDelete", DialogResult.Yes));
			Assert.Single(Groups.Nodes);
			Assert.Equal(new[] { "anna" }, Members("team"));

			// the tree rebuilt from the data: the deleted group and membership stay gone
			Select("anna");
			Click("btnREdit");
			Click("btnRYes");
			Assert.Single(Groups.Nodes);
			Assert.Equal(new[] { "anna" }, Members("team"));
			// Removing bob from a group leaves him in the recipient list.
			Assert.Equal(new[] { "anna|", "bob|" }, Names);
		}

		[Fact]
		public void AddsSelectedRecipientsToGroupByButton()
		{
			Open();
			AddRecipient("anna");
			AddRecipient("bob");
			AddGroup("team");
			// The confirmation names the group and lists the selected recipients joined by ", "
			// after a blank line.
			Assert.Equal("Add Recipients to Group: Add next recipients to group 'team':\n\nanna, bob?", AddToGroup("team", "anna", "bob"));
			Assert.Equal(new[] { "anna", "bob" }, Members("team"));
			// EndsWith is used because the confirmation box comes first; the repeated member is
			// then refused and membership stays unchanged.
			Assert.EndsWith("Error Add Recipient: Recipient 'anna' is already in group 'team'.", AddToGroup("team", "anna"));
			Assert.Equal(new[] { "anna", "bob" }, Members("team"));

			Groups.SelectedNode = null;
			// The button checks, in turn, that a group is selected, that it is not a member node,
			// and that recipients are selected.
			Assert.Equal("Group Select: Select the group to add the recipients to.", Click("btnAddRec2Grp"));
			Groups.SelectedNode = Group("team").Nodes[0];
			Assert.Equal("Group Select: A recipient is selected in the tree; select its group instead.", Click("btnAddRec2Grp"));
			Groups.SelectedNode = Group("team");
			Select();
			Assert.Equal("Recipient Select: Select the recipients to add to the group.", Click("btnAddRec2Grp"));
		}

		[Fact]
		public void AddsDroppedRecipientsToGroup()
		{
			Open();
			AddRecipient("anna");
			AddRecipient("bob");
			AddRecipient("carl");
			AddGroup("team");
			AddGroup("all");
			AddToGroup("all", "carl");
			// Expanding gives carl's node real bounds on screen, so the drop point below can land
			// on it.
			Group("all").Expand();

			Drop("anna\nbob\n", Group("team"));
			Assert.Equal(new[] { "anna", "bob" }, Members("team"));
			// onto a member: into that member's group
			Drop("anna\n", Group("all").Nodes[0]);
			Assert.Equal(new[] { "carl", "anna" }, Members("all"));
		}

		// Drags the text that lvRecs_MouseDown builds onto the node, as the mouse would.
		void Drop(string names, TreeNode node)
		{
			// Two pixels inside the node's bounds, converted to screen coordinates because
			// DragEventArgs carries screen positions.
			Point at = Groups.PointToScreen(new Point(node.Bounds.X + 2, node.Bounds.Y + 2));
			// Names are newline-separated text offered for Copy, with no keys held.
			var e = new DragEventArgs(new DataObject(DataFormats.Text, names), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.None);
			Raise(Groups, "OnDragEnter", e);
			// DragEnter must accept the text as Copy, or a real drop would be refused.
			Assert.Equal(DragDropEffects.Copy, e.Effect);
			Raise(Groups, "OnDragDrop", e);
		}
	}
}
