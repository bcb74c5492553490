/*
 * Tests sending through the net command looked up on PATH. The test prepends a stubs folder to
 * PATH, found by walking up from the test assembly's folder. It checks the refusals when nothing
 * is selected and when nothing is ticked, and the Clear button. It then sends to a ticked
 * recipient and a ticked group. The send must report a result per target and deliver one message
 * with a header naming every target, double quotes turned into apostrophes, and a footer with the
 * product version.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NetSend.Tests
{
	public class SendTests : FormTest
	{
		[Fact]
		public void SendsThroughNetSend()
		{
			// the program runs net from PATH: the stand-in in stubs/
			string stubs = Path.GetDirectoryName(typeof(SendTests).Assembly.Location);
			// Walks up one folder at a time until it reaches the first ancestor that contains
			// stubs.
			while (!Directory.Exists(Path.Combine(stubs, "stubs")))
				stubs = Path.GetDirectoryName(stubs);
			Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
			Open();
			AddRecipient("localhost");
			AddRecipient("nohost.invalid");
			AddGroup("team");
			AddToGroup("team", "localhost");

			// right-click deselects the list and the tree
			Raise(Recs, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
			Raise(Groups, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
			Assert.Equal("Nothing Selected: Select recipients or a group to send the message to.", Click("btnSend"));
			Select("nohost.invalid");
			Groups.SelectedNode = Group("team");
			Get<TextBox>("tbMsg").Text = "draft";
			Click("btnClear");
			Assert.Equal("", Get<TextBox>("tbMsg").Text);
			// Having recipients selected is not enough; without a ticked box the send is refused.
			Assert.Equal("Nothing Ticked: Tick Recipients, Groups or both to choose where the message goes.", Click("btnSend"));

			Get<CheckBox>("chbRecs").Checked = true;
			Get<CheckBox>("chbGrps").Checked = true;
			Get<TextBox>("tbMsg").Text = "Lunch at \"noon\"";
			// localhost is reached through the group and nohost.invalid through the list, and each
			// appears once; the test expects Error for the second.
			Assert.Equal("Result: Result of sending message.\nlocalhost ... OK\nnohost.invalid ... Error\n", Click("btnSend"));
			// The delivered text is read from inbox/localhost under the working folder.
			Assert.Equal("--- Message sent to: localhost, nohost.invalid ---\nLunch at 'noon'\n--- Message sent by NetSend.Net " + Application.ProductVersion + " ---\n\n",
				File.ReadAllText(Path.Combine("inbox", "localhost")));
		}
	}
}
