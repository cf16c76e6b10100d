/*
 * A dialog for editing a regular expression and trying it on sample text, listing each match it
 * finds. The pattern is kept in the txtRegex text box. The options are kept in a field and are
 * only applied when the Test button makes TestRegex build a fresh Regex. OK sets an OK result
 * before closing, so the caller can then read RegexString and RegexOptions. Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace JallaVo.UI
{
	public class RegexTesterFrm : frmBase
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtRegex;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lstResult;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Label lblError;
		private RegexOptions m_RegexOptions;

		public RegexTesterFrm(String regexString, RegexOptions regexOptions)
		{
			InitializeComponent();
			RegexOptions = regexOptions;
			RegexString = regexString;
		}

		public RegexOptions RegexOptions
		{
			get { return m_RegexOptions; }
			set { m_RegexOptions = value; }
		}

		public String RegexString
		{
			// The property reads and writes the text box directly, so it always reflects the
			// user's latest edits without a separate backing field.
			set { txtRegex.Text = value; }
			get { return txtRegex.Text; }
		}

		public String TestString
		{
			set { txtText.Text = value; }
			get { return txtText.Text; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private Regex BuildRegex()
		{
			// A new Regex is built on every test from the current text and stored options; an
			// invalid pattern throws here and is caught by TestRegex.
			return new Regex(this.RegexString, RegexOptions);
		}

		private void TestRegex()
		{
			// Old matches and any earlier error are cleared first so the list only shows the
			// outcome of this run.
			lstResult.Items.Clear();
			lblError.Visible = false;
			try
			{
				Regex rx = BuildRegex();

				foreach (Match match in rx.Matches(txtText.Text))
				{
					lstResult.Items.Add(match.Value);
				}
			}
			catch (Exception ex)
			{
				// Any exception is shown in the red label instead of propagating; matches added
				// before a mid-enumeration failure stay listed.
				lblError.Visible = true;
				lblError.Text = ex.Message;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			TestRegex();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegexTesterFrm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtRegex = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnTest = new System.Windows.Forms.Button();
			this.lblError = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtRegex
			// 
			resources.ApplyResources(this.txtRegex, "txtRegex");
			this.txtRegex.Name = "txtRegex";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// txtText
			// 
			resources.ApplyResources(this.txtText, "txtText");
			this.txtText.Name = "txtText";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// lstResult
			// 
			resources.ApplyResources(this.lstResult, "lstResult");
			this.lstResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstResult.Name = "lstResult";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnTest
			// 
			resources.ApplyResources(this.btnTest, "btnTest");
			this.btnTest.Name = "btnTest";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// lblError
			// 
			resources.ApplyResources(this.lblError, "lblError");
			this.lblError.BackColor = System.Drawing.SystemColors.Window;
			this.lblError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Name = "lblError";
			// 
			// RegexTesterFrm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.txtRegex);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lstResult);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.Name = "RegexTesterFrm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
