using System.ComponentModel;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Controls
{
	partial class DiskListView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
	    private IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Telerik.WinControls.UI.ListViewDataItemGroup listViewDataItemGroup1 = new Telerik.WinControls.UI.ListViewDataItemGroup("Physical disk");
			Telerik.WinControls.UI.ListViewDataItemGroup listViewDataItemGroup2 = new Telerik.WinControls.UI.ListViewDataItemGroup("Logical disk");
			this.listView = new Telerik.WinControls.UI.RadListView();
			((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.AllowColumnReorder = false;
			this.listView.AllowColumnResize = false;
			this.listView.AllowEdit = false;
			this.listView.AllowRemove = false;
			this.listView.Columns.AddRange(new ListViewDetailColumn[] {
			    new ListViewDetailColumn("Name", "Name"),
			    new ListViewDetailColumn("Type", "Type")});
			this.listView.DisplayMember = "Name";
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.Enabled = false;
			this.listView.EnableGrouping = true;
			this.listView.EnableSorting = true;
			this.listView.FullRowSelect = false;
			listViewDataItemGroup1.Text = "Physical disk";
			listViewDataItemGroup2.Text = "Logical disk";
			this.listView.Groups.AddRange(new ListViewDataItemGroup[] {
			    listViewDataItemGroup1,
			    listViewDataItemGroup2});
			this.listView.ItemSize = new System.Drawing.Size(180, 64);
			this.listView.ItemSpacing = 15;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.Name = "listView";
			this.listView.SelectLastAddedItem = false;
			this.listView.ShowGroups = true;
			this.listView.Size = new System.Drawing.Size(552, 200);
			this.listView.TabIndex = 5;
			this.listView.Text = "radListView1";
			this.listView.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
			// 
			// DiskListView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			this.Name = "DiskListView";
			this.Size = new System.Drawing.Size(552, 200);
			((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private RadListView listView;
	}
}
