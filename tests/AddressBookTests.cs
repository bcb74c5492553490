/*
 * Tests MainForm's recipient list against address book files kept in each test's own working
 * folder. It covers starting from no file or from broken XML, adding with duplicate and empty-name
 * checks, and editing or deleting with the change carried into group membership. It also covers
 * saving on exit and reloading. Each action goes through FormTest helpers that click the real
 * buttons and return the text of any message boxes raised, so an empty string means no box
 * appeared.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NetSend.Tests
{
	public class AddressBookTests : FormTest
	{
		[Fact]
		public void OpensEmptyOrMalformedBook()
		{
			Open();
			Assert.Empty(Recs.Items);
			Assert.Empty(Groups.Nodes);
			// a new book counts as changed and is offered for saving
			Assert.StartsWith("Save: Save changes?", Click("btnExit", DialogResult.Yes));

			// A truncated document, so loading it fails.
			File.WriteAllText("adr.xml", "<dtRecipients><recipient>");
			// Answering Yes to the recreate question starts an empty book.
			Assert.StartsWith("XML Error: ", Open(DialogResult.Yes));
			Assert.EndsWith("Recreate?", boxes[0]);
			AddRecipient("anna");
			// A recipient added without a description shows an empty second column.
			Assert.Equal(new[] { "anna|" }, Names);
		}

		[Fact]
		public void AddsRecipient()
		{
			Open();
			Assert.Equal("", AddRecipient("anna", "desk 1"));
			// An empty name raises no box, but the edit stays open with Yes still enabled, so No
			// is clicked to leave it.
			Assert.Equal("", AddRecipient(""));
			Assert.True(Get<Button>("btnRYes").Enabled);
			Click("btnRNo");
			Assert.Equal("Recipient Error: Recipient is already in the list.", AddRecipient("anna"));
			Click("btnRNo");
			Click("btnRAdd");
			Get<TextBox>("tbRecipient").Text = "bob";
			// Text typed and then cancelled with No adds nothing, leaving only anna.
			Click("btnRNo");
			Assert.Equal(new[] { "anna|desk 1" }, Names);
		}

		[Fact]
		public void EditsRecipientInListAndGroups()
		{
			Open();
			AddRecipient("anna", "desk 1");
			AddRecipient("bob");
			AddGroup("team");
			AddToGroup("team", "anna", "bob");
			Select("anna");
			Click("btnREdit");
			Get<TextBox>("tbRecipient").Text = "anne";
			Get<TextBox>("tbDesc").Text = "desk 2";
			Click("btnRYes");
			Assert.Equal(new[] { "anne|desk 2", "bob|" }, Names);
			// The rename also reaches the member node under the group.
			Assert.Equal(new[] { "anne", "bob" }, Members("team"));
		}

		[Fact]
		public void DeletesRecipientsFromListAndGroups()
		{
			Open();
			AddRecipient("anna");
			AddRecipient("bob");
			AddRecipient("carl");
			AddGroup("team");
			AddGroup("all");
			AddToGroup("team", "anna", "carl");
			AddToGroup("all", "anna", "bob");
			// Both recipients are selected so that a single Delete removes them from the list and
			// from every group.
			Select("anna", "bob");
			Click("btnRDelete");
			Assert.Equal(new[] { "carl|" }, Names);
			Assert.Equal(new[] { "carl" }, Members("team"));
			Assert.Empty(Members("all"));
		}

		[Fact]
		public void SavesOnExitAndReopens()
		{
			Open();
			AddRecipient("anna", "desk 1");
			AddRecipient("bob");
			AddGroup("team");
			AddToGroup("team", "bob");
			Assert.StartsWith("Save: ", Click("btnExit", DialogResult.Yes));
			// Answering Yes on exit writes both the schema file and the data file.
			Assert.True(File.Exists("adr.xsd") && File.Exists("adr.xml"));

			Open();
			Assert.Equal(new[] { "anna|desk 1", "bob|" }, Names);
			Assert.Equal(new[] { "bob" }, Members("team"));
			// nothing changed, nothing to save
			Assert.Equal("", Click("btnExit"));

			Open();
			// a recipient added after the restart gets an id of its own
			Assert.Equal("", AddRecipient("carl"));
			AddToGroup("team", "carl");
			// carl lands after bob, so members keep the order they were added in.
			Assert.Equal(new[] { "bob", "carl" }, Members("team"));
		}
	}
}
