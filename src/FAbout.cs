/*
 * Shows an about dialog: the constructor attaches mailto targets to two link labels and puts the
 * product version into a label, and each link's click handler marks the link visited and hands its
 * target to xdg-open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;

namespace NetSend.NET
{
	public partial class FAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labVersion;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel lnkMail;
		private System.Windows.Forms.LinkLabel lnkMailWork;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Only characters 0 to 15 of the label are clickable; the mailto URI is stored as the
			// link's LinkData, which lnkMail_LinkClicked later reads.
			lnkMail.Links.Add(0, 16, "mailto:author@mail.example");
			// The work address link covers the label's first 10 characters.
			lnkMailWork.Links.Add(0, 10, "mailto:work@office.example");
			
			labVersion.Text = Application.ProductVersion;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose call, not when called from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ActiveForm.Close();
		}

		private void lnkMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{			
			// IndexOf locates the clicked link in the label's collection so that it is drawn in
			// the visited colour.
			lnkMail.Links[lnkMail.Links.IndexOf(e.Link)].Visited = true;
			// The desktop's handler, xdg-open, opens the mailto URI in the default mail program.
			System.Diagnostics.Process.Start("xdg-open", e.Link.LinkData.ToString());
		}

		private void lnkMailWork_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			lnkMailWork.Links[lnkMailWork.Links.IndexOf(e.Link)].Visited = true;
			System.Diagnostics.Process.Start("xdg-open", e.Link.LinkData.ToString());
		}
	}
}
