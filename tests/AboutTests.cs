/*
 * Opens MainForm's About dialog and checks three things: it shows the application's product
 * version, each of its two mail links is handed to the desktop opener, and OK closes it. The
 * dialog runs modally inside Click, so the test body is blocked until it ends. A WinForms timer
 * therefore does the work from inside the dialog's message loop, polling every 100 ms. It acts
 * only once the dialog is the active form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NetSend.Tests
{
	public class AboutTests : FormTest
	{
		[Fact]
		public void AboutShowsVersionMailLinksAndOkCloses()
		{
			// the desktop's handler for the mail links: here one that notes what it was asked to open
			File.WriteAllText("xdg-open", "#!/bin/sh\necho \"$1\" >> opened\n");
			// The script must be executable before a link click tries to run it.
			Process.Start("chmod", "+x xdg-open").WaitForExit();
			// Putting the working folder first on PATH makes this script the one found before any
			// opener installed on the system.
			Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
			Open();
			string version = null;
			bool closed = false;
			int ticks = 0;
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var about = Application.OpenForms.OfType<NetSend.NET.FAbout>().FirstOrDefault();
				// OK closes the active form: wait until the window manager has made it so
				if (about != null && ++ticks > 50)
					about.Close();
				if (about == null || Form.ActiveForm != about)
					return;
				version = about.Controls.Find("labVersion", true)[0].Text;
				foreach (string name in new[] { "lnkMail", "lnkMailWork" })
				{
					var link = (LinkLabel)about.Controls.Find(name, true)[0];
					Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
				}
				((Button)about.Controls.Find("btnOK", true)[0]).PerformClick();
				closed = true;
			};
			timer.Start();
			Click("btnAbout");
			timer.Dispose();
			Assert.True(closed);
			Assert.Equal(Application.ProductVersion, version);
			// The opener runs in separate processes, so this waits up to 50 times 100 ms for both
			// lines to appear.
			for (int i = 0; i < 50 && (!File.Exists("opened") || File.ReadAllLines("opened").Length < 2); i++)
				Thread.Sleep(100);
			// Sorting makes the check independent of which process appended first.
			Assert.Equal(new[] { "mailto:author@mail.example", "mailto:work@office.example" }, File.ReadAllLines("opened").OrderBy(l => l));
		}
	}
}
