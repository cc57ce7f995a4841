/*
 * A modal dialog whose two radio groups are read back through ApplyPackageTo and RestartMode after
 * it closes. OK and Cancel close it by their DialogResult, so the caller checks that result before
 * reading either property. Each property tests its non-default buttons in turn and falls back to
 * the first choice, which the designer checks at start.
 */
using System;
using System.Windows.Forms;

namespace Iconifier
{
	/// <summary>
	/// Asks where a package is applied and what is done afterwards.
	/// </summary>
	public class FormApplyPackage : Form
	{
		public FormApplyPackage()
		{
			InitializeComponent();
		}

		public IconLocation ApplyPackageTo
		{
			get
			{
				// Buttons in one group box exclude each other, so at most one test succeeds; Both
				// comes back when neither of the other two is checked.
				if (radioButtonTaskbar.Checked)
					return IconLocation.Taskbar;
				if (radioButtonStartMenu.Checked)
					return IconLocation.StartMenu;
				return IconLocation.Both;
			}
		}

		public RestartMode RestartMode
		{
			get
			{
				if (radioButtonRestartExplorer.Checked)
					return RestartMode.RestartExplorer;
				if (radioButtonReboot.Checked)
					return RestartMode.RebootComputer;
				return RestartMode.None;
			}
		}

		#region Windows Forms Designer
		private System.Windows.Forms.GroupBox groupBoxApplyTo;
		private System.Windows.Forms.RadioButton radioButtonBoth;
		private System.Windows.Forms.RadioButton radioButtonTaskbar;
		private System.Windows.Forms.RadioButton radioButtonStartMenu;
		private System.Windows.Forms.GroupBox groupBoxAfterwards;
		private System.Windows.Forms.RadioButton radioButtonNothing;
		private System.Windows.Forms.RadioButton radioButtonRestartExplorer;
		private System.Windows.Forms.RadioButton radioButtonReboot;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxApplyTo = new System.Windows.Forms.GroupBox();
			this.radioButtonBoth = new System.Windows.Forms.RadioButton();
			this.radioButtonTaskbar = new System.Windows.Forms.RadioButton();
			this.radioButtonStartMenu = new System.Windows.Forms.RadioButton();
			this.groupBoxAfterwards = new System.Windows.Forms.GroupBox();
			this.radioButtonNothing = new System.Windows.Forms.RadioButton();
			this.radioButtonRestartExplorer = new System.Windows.Forms.RadioButton();
			this.radioButtonReboot = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxApplyTo.SuspendLayout();
			this.groupBoxAfterwards.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxApplyTo
			// 
			this.groupBoxApplyTo.Controls.Add(this.radioButtonBoth);
			this.groupBoxApplyTo.Controls.Add(this.radioButtonTaskbar);
			this.groupBoxApplyTo.Controls.Add(this.radioButtonStartMenu);
			this.groupBoxApplyTo.Location = new System.Drawing.Point(12, 12);
			this.groupBoxApplyTo.Name = "groupBoxApplyTo";
			this.groupBoxApplyTo.Size = new System.Drawing.Size(260, 95);
			this.groupBoxApplyTo.TabIndex = 0;
			this.groupBoxApplyTo.TabStop = false;
			this.groupBoxApplyTo.Text = "Apply the package to";
			// 
			// radioButtonBoth
			// 
			this.radioButtonBoth.Checked = true;
			this.radioButtonBoth.Location = new System.Drawing.Point(12, 20);
			this.radioButtonBoth.Name = "radioButtonBoth";
			this.radioButtonBoth.Size = new System.Drawing.Size(240, 22);
			this.radioButtonBoth.TabIndex = 0;
			this.radioButtonBoth.TabStop = true;
			this.radioButtonBoth.Text = "Taskbar and start menu";
			// 
			// radioButtonTaskbar
			// 
			this.radioButtonTaskbar.Location = new System.Drawing.Point(12, 44);
			this.radioButtonTaskbar.Name = "radioButtonTaskbar";
			this.radioButtonTaskbar.Size = new System.Drawing.Size(240, 22);
			this.radioButtonTaskbar.TabIndex = 1;
			this.radioButtonTaskbar.Text = "Taskbar only";
			// 
			// radioButtonStartMenu
			// 
			this.radioButtonStartMenu.Location = new System.Drawing.Point(12, 68);
			this.radioButtonStartMenu.Name = "radioButtonStartMenu";
			this.radioButtonStartMenu.Size = new System.Drawing.Size(240, 22);
			this.radioButtonStartMenu.TabIndex = 2;
			this.radioButtonStartMenu.Text = "Start menu only";
			// 
			// groupBoxAfterwards
			// 
			this.groupBoxAfterwards.Controls.Add(this.radioButtonNothing);
			this.groupBoxAfterwards.Controls.Add(this.radioButtonRestartExplorer);
			this.groupBoxAfterwards.Controls.Add(this.radioButtonReboot);
			this.groupBoxAfterwards.Location = new System.Drawing.Point(12, 113);
			this.groupBoxAfterwards.Name = "groupBoxAfterwards";
			this.groupBoxAfterwards.Size = new System.Drawing.Size(260, 95);
			this.groupBoxAfterwards.TabIndex = 1;
			this.groupBoxAfterwards.TabStop = false;
			this.groupBoxAfterwards.Text = "Afterwards";
			// 
			// radioButtonNothing
			// 
			this.radioButtonNothing.Checked = true;
			this.radioButtonNothing.Location = new System.Drawing.Point(12, 20);
			this.radioButtonNothing.Name = "radioButtonNothing";
			this.radioButtonNothing.Size = new System.Drawing.Size(240, 22);
			this.radioButtonNothing.TabIndex = 0;
			this.radioButtonNothing.TabStop = true;
			this.radioButtonNothing.Text = "Do nothing";
			// 
			// radioButtonRestartExplorer
			// 
			this.radioButtonRestartExplorer.Location = new System.Drawing.Point(12, 44);
			this.radioButtonRestartExplorer.Name = "radioButtonRestartExplorer";
			this.radioButtonRestartExplorer.Size = new System.Drawing.Size(240, 22);
			this.radioButtonRestartExplorer.TabIndex = 1;
			this.radioButtonRestartExplorer.Text = "Restart Explorer";
			// 
			// radioButtonReboot
			// 
			this.radioButtonReboot.Location = new System.Drawing.Point(12, 68);
			this.radioButtonReboot.Name = "radioButtonReboot";
			this.radioButtonReboot.Size = new System.Drawing.Size(240, 22);
			this.radioButtonReboot.TabIndex = 2;
			this.radioButtonReboot.Text = "Reboot the computer";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(116, 218);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(197, 218);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormApplyPackage
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(284, 253);
			this.Controls.Add(this.groupBoxApplyTo);
			this.Controls.Add(this.groupBoxAfterwards);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormApplyPackage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Apply package";
			this.groupBoxApplyTo.ResumeLayout(false);
			this.groupBoxAfterwards.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
