using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NetSend.Tests
{
	public class AboutTests : FormTest
	{
		[Fact]
		public void Job11_AboutShowsVersionAndOkCloses()
		{
			Open();
			string version = null;
			bool closed = false;
			int ticks = 0;
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var about = Application.OpenForms.OfType<NetSend.NET.FAbout>().FirstOrDefault();
				// OK closes the active form: wait until the window manager has made it so
				if (about != null && ++ticks > 50)
					about.Close();
				if (about == null || Form.ActiveForm != about)
					return;
				version = about.Controls.Find("labVersion", true)[0].Text;
				((Button)about.Controls.Find("button1", true)[0]).PerformClick();
				closed = true;
			};
			timer.Start();
			Click("btnAbout");
			timer.Dispose();
			Assert.True(closed);
			Assert.Equal(Application.ProductVersion, version);
		}
	}
}
