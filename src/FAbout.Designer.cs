namespace NetSend.NET
{
	public partial class FAbout
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labVersion = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lnkMail = new System.Windows.Forms.LinkLabel();
			this.lnkMailWork = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.pictureBox1, this.label1, this.label2, this.labVersion, this.label4, this.lnkMail, this.lnkMailWork});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(304, 144);
			//
			// pictureBox1
			//
			this.pictureBox1.Location = new System.Drawing.Point(8, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			//
			// label1, label2, labVersion, label4
			//
			this.label1.Location = new System.Drawing.Point(64, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(232, 20);
			this.label1.Text = "NetSend.NET";
			this.label2.Location = new System.Drawing.Point(64, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 20);
			this.label2.Text = "Version:";
			this.labVersion.Location = new System.Drawing.Point(120, 40);
			this.labVersion.Name = "labVersion";
			this.labVersion.Size = new System.Drawing.Size(176, 20);
			this.label4.Location = new System.Drawing.Point(64, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(232, 32);
			this.label4.Text = "Sends short messages through net send.";
			//
			// lnkMail, lnkMailWork
			//
			this.lnkMail.Location = new System.Drawing.Point(64, 96);
			this.lnkMail.Name = "lnkMail";
			this.lnkMail.Size = new System.Drawing.Size(232, 20);
			this.lnkMail.Text = "E-mail to author (private)";
			this.lnkMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMail_LinkClicked);
			this.lnkMailWork.Location = new System.Drawing.Point(64, 116);
			this.lnkMailWork.Name = "lnkMailWork";
			this.lnkMailWork.Size = new System.Drawing.Size(232, 20);
			this.lnkMailWork.Text = "Work email (office)";
			this.lnkMailWork.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMailWork_LinkClicked);
			//
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(120, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// FAbout
			//
			this.ClientSize = new System.Drawing.Size(320, 192);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.groupBox1, this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FAbout";
			this.Text = "About NetSend.NET";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
