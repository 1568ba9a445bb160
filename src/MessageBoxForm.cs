/*
 * Shows a modal message with an OK button and a checkbox whose checked state is saved under a
 * registry key the caller supplies. ShowMessageBox sets the text and key before ShowDialog, so the
 * checkbox handler writes to that key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WC7WordButtonAddin
{
	public class MessageBoxForm : Form
	{
		private IContainer components;
		private Label labelMessage;
		private CheckBox cbkDoNotShow;
		private Button btnOK;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelMessage = new Label();
			cbkDoNotShow = new CheckBox();
			btnOK = new Button();
			SuspendLayout();
			// 
			// labelMessage
			// 
			labelMessage.Location = new Point(12, 9);
			labelMessage.Name = "labelMessage";
			labelMessage.Size = new Size(414, 36);
			labelMessage.TabIndex = 1;
			labelMessage.Text = "Message ...";
			labelMessage.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// cbkDoNotShow
			// 
			cbkDoNotShow.AutoSize = true;
			cbkDoNotShow.Location = new Point(128, 48);
			cbkDoNotShow.Name = "cbkDoNotShow";
			cbkDoNotShow.Size = new Size(182, 17);
			cbkDoNotShow.TabIndex = 2;
			cbkDoNotShow.Text = "Do not show this message again.";
			cbkDoNotShow.UseVisualStyleBackColor = true;
			cbkDoNotShow.CheckedChanged += new EventHandler(cbkDoNotShow_CheckedChanged);
			// 
			// btnOK
			// 
			btnOK.Location = new Point(182, 71);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 3;
			btnOK.Text = "&OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// MessageBoxForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(438, 102);
			Controls.Add(btnOK);
			Controls.Add(cbkDoNotShow);
			Controls.Add(labelMessage);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "MessageBoxForm";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Conversion complete";
			ResumeLayout(false);
			PerformLayout();
		}

		private string _doNotShowKey = "";
		public MessageBoxForm()
		{
			InitializeComponent();
		}

		private void cbkDoNotShow_CheckedChanged(object sender, EventArgs e)
		{
			WCRegistry wcRegistry = new WCRegistry();
			// Writes on each toggle, so unchecking again stores false.
			wcRegistry.SetRegistryKeyBool(_doNotShowKey, cbkDoNotShow.Checked);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		public void ShowMessageBox(string message, string doNotShowRegistryKey)
		{
			labelMessage.Text = message;
			_doNotShowKey = doNotShowRegistryKey;
			ShowDialog();
		}
	}
}
