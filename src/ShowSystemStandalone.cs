using System;
using System.ComponentModel;
using Agilent.Sa.SystemApplication;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// A variant of the system view that inserts the additional header between the standard header
	/// and the option table.
	/// </summary>
	public class ShowSystemStandalone : ShowSystemControl
	{

		#region Component Designer generated code
		public ShowSystemStandalone()
		{
			// This sets up only its own components container; the list view comes from the base
			// constructor.
			InitializeComponent();
		}

		#endregion

		protected override void ShowSystem(ShowContent contentProvider)
		{
			const int VALUE_COLUMN_COUNT = 2;
			_listView.Items.Clear();

			AddStandardContent(contentProvider, VALUE_COLUMN_COUNT);
			// The extra rows come right after the standard header, before the blank line and the
			// Option heading.
			ViewUtil.AddListContent(_listView, contentProvider.CreateAdditionalHeader(), false);

			ViewUtil.AddLine(_listView, "", "", VALUE_COLUMN_COUNT);
			ViewUtil.AddLine(_listView, "Option", new[] { "Name / Description", "Option Version" }, VALUE_COLUMN_COUNT);
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// This field hides the base class's private container; each class disposes its own.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}

}
