/*
 * Fills a list view with the operators from Module1.SV_GetOperators and lets the user pick one by
 * OK, Enter or a double-click. ShowDialogP also shows the target area or the image size and resets
 * _exit before showing. ShowDialogS hides Cancel and shows the list only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SView5
{
	/// <summary>
	/// The library's operators by number and name. ShowDialogP picks one to run (OK sets _exit 0
	/// and _svpnum); ShowDialogS shows the list for reference.
	/// </summary>
	public unsafe class DialogSVPList : Form
	{
		private ListView listViewOperators;

		private Button buttonOK;

		private Button buttonCancel;

		private Label labelArea;

		public int _exit = 1;

		public int _svpnum;

		public DialogSVPList()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listViewOperators = new ListView();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.labelArea = new Label();
			this.SuspendLayout();
			this.listViewOperators.Location = new Point(12, 12);
			this.listViewOperators.Size = new Size(300, 300);
			this.listViewOperators.View = System.Windows.Forms.View.Details;
			this.listViewOperators.FullRowSelect = true;
			this.listViewOperators.MultiSelect = false;
			this.listViewOperators.HideSelection = false;
			this.listViewOperators.Columns.Add("No.", 50);
			this.listViewOperators.Columns.Add("Operator", 220);
			this.listViewOperators.DoubleClick += new EventHandler(this.buttonOK_Click);
			this.labelArea.Location = new Point(12, 318);
			this.labelArea.Size = new Size(300, 20);
			this.buttonOK.Location = new Point(156, 344);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.Location = new Point(237, 344);
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(324, 379);
			this.Controls.Add(this.listViewOperators);
			this.Controls.Add(this.labelArea);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SView Operators";
			this.ResumeLayout(false);
		}

		private void FillList()
		{
			foreach (SVOperatorEntry entry in Module1.SV_GetOperators())
				this.listViewOperators.Items.Add(new ListViewItem(new string[] { entry.number.ToString(), entry.name }));
			// The first row starts selected, so OK or Enter picks it without a click;
			// HideSelection off keeps the highlight visible.
			this.listViewOperators.Items[0].Selected = true;
		}

		public void ShowDialogP(SV_GfxBuffer* gfxb, string progdir, string envdir, string envarcdir, string xpappdir,
			int useArea, int areaL, int areaT, int areaW, int areaH)
		{
			this.FillList();
			// With useArea nonzero the label reads, for example, "Area: 10, 20, 100 x 50";
			// otherwise it shows the buffer's w and h.
			if (useArea != 0)
				this.labelArea.Text = "Area: " + areaL + ", " + areaT + ", " + areaW + " x " + areaH;
			else
				this.labelArea.Text = "Image: " + gfxb->w + " x " + gfxb->h;
			this._exit = 1;
			this.ShowDialog();
		}

		public void ShowDialogS(string progdir, string envdir, string envarcdir, string xpappdir)
		{
			this.FillList();
			this.buttonCancel.Visible = false;
			this.ShowDialog();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (this.listViewOperators.SelectedItems.Count == 0)
				return;
			// The number is read back from the first column's text, which FillList wrote with
			// ToString. With nothing selected OK does nothing and _exit keeps its value.
			this._svpnum = int.Parse(this.listViewOperators.SelectedItems[0].Text);
			this._exit = 0;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this._exit = 1;
			this.Close();
		}
	}
}
