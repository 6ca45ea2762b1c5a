/*
 * Shows every item of a value list in a checked list box and prechecks each item whose data value
 * appears in the current MRU array. The user may check no more than maxMRUItems items. The OK
 * button sets a flag and closes the form. GetSelectedValues, read after the dialog closes, returns
 * the checked items' data values only when that flag is set. Otherwise it returns the original
 * array, so Cancel or closing the window leaves the MRU list unchanged.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms.Design;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;

    /// <summary>
    /// Form that lets the user choose which value list items appear in the MRU list.
    /// </summary>
    internal class MRUListEditorForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.CheckedListBox listBox;

        ValueList valuelist = null;
        object[] mruList = null;
        /// <summary>
        /// Set to true only by the OK button. It decides whether GetSelectedValues reports the
        /// checks or the original array.
        /// </summary>
        bool bApplyChanges = false;
        /// <summary>
        /// Stays -1 when the parameterless constructor is used. No checked count can equal -1, so
        /// no limit applies then.
        /// </summary>
        int maxMRUItems = -1;

        private System.ComponentModel.Container components = null;

        public
            MRUListEditorForm
            ()
        {
            InitializeComponent();
        }

        protected override
            void Dispose(
            bool disposing
            )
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

		private
			void InitializeComponent()
		{
			this.listBox = new System.Windows.Forms.CheckedListBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.CheckOnClick = true;
			this.listBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(278, 244);
			this.listBox.TabIndex = 0;
			this.listBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnPopulateSelectedMRUItems);
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(60, 252);
			this.ok.Name = "ok";
			this.ok.TabIndex = 1;
			this.ok.Text = ResourceStrings.GetString("MRUListItemEditorOKButton");
			this.ok.Click += new System.EventHandler(this.applyChangesButton_Click);
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(140, 252);
			this.cancel.Name = "cancel";
			this.cancel.TabIndex = 2;
			this.cancel.Text = ResourceStrings.GetString("MRUListItemEditorCancelButton");
			this.cancel.Click += new System.EventHandler(this.cancelButton_Clicked);
			// 
			// MRUListEditorForm
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(278, 278);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cancel,
																		  this.ok,
																		  this.listBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmMRUItemsUIEditor";
			this.Text = "MRU List Editor";
			this.Load += new System.EventHandler(this.MRUListEditorForm_Load);
			this.ResumeLayout(false);

		}

		private void
			MRUListEditorForm_Load(object sender, EventArgs e)
		{

		}

        public
            MRUListEditorForm
            (
            ValueList valueList,
            object[] mruList,
            int maxMRUItems
            )
        {
            if (valueList == null || valueList.ValueListItems.Count == 0)
                return;

            InitializeComponent();
            this.valuelist = valueList;
            this.mruList = mruList;
            this.maxMRUItems = maxMRUItems;
            // OK stays disabled until a check changes; OnPopulateSelectedMRUItems then enables it.
            this.ok.Enabled = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            //populate the listbox
            PopulateListBox();
        }

        private
            void PopulateListBox()
        {
            this.listBox.Items.Clear();

            ValueListItem item;

            bool bChecked;

            ValueListItemEnumerator itemEnum = this.valuelist.ValueListItems.GetEnumerator();
            while (itemEnum.MoveNext())
            {
                item = itemEnum.Current;

                bChecked = IsThisItemInMRUList(item);

                // The ValueListItem itself is added, so CheckedItems later yields ValueListItem
                // objects whose DataValue can be read.
                this.listBox.Items.Add( item, bChecked );
            }
        }

        bool
            IsThisItemInMRUList( ValueListItem item )
        {
            // A null or empty MRU array means no item starts checked.
            if ( null == mruList || 0 == mruList.Length )
                return false;

            foreach (object o in mruList)
            {
                IComparable objInMRUList = o as IComparable;
                IComparable itemToCheck = item.DataValue as IComparable;

                if ( objInMRUList.Equals(itemToCheck ) )
                    return true;
            }

            return false;
        }

        public
            object[] GetSelectedValues()
        {
            // Without OK, the array passed in is returned unchanged, even if it is null.
            if (!bApplyChanges)
                return this.mruList;

            // The array has one slot per checked item. CheckedItems follows list order, so values
            // come out in value-list order, not in their MRU order.
            object[] objects = new object[ this.listBox.CheckedItems.Count ];

            for (int i=0; i < this.listBox.CheckedItems.Count; i++ )
            {
                ValueListItem item = this.listBox.CheckedItems[i] as ValueListItem;

                if ( item != null )
                    objects[i] = item.DataValue;
            }

            return objects;
        }

        private
            void
            applyChangesButton_Click(
            object sender,
            System.EventArgs e
            )
        {
            this.bApplyChanges = true;
            this.Close();
        }

        private
            void
            cancelButton_Clicked(
            object sender,
            System.EventArgs e
            )
        {
            this.bApplyChanges = false;
            this.Close();
        }

        private
            void
            OnPopulateSelectedMRUItems(
            object sender,
            System.Windows.Forms.ItemCheckEventArgs e
            )
        {
            this.ok.Enabled = true;

            // ItemCheck fires before the change takes effect, so CheckedItems.Count is still the
            // old count. Example: with maxMRUItems 3 and three items checked, checking a fourth
            // item sees Count 3 and a CurrentValue of Unchecked, shows the message and forces
            // NewValue back to Unchecked. Unchecking one of the three is allowed because its
            // CurrentValue is Checked.
            if ( this.listBox.CheckedItems.Count == this.maxMRUItems && e.CurrentValue != CheckState.Checked )
            {
                string ErrMsg = ResourceStrings.GetString( "MRUListItemEditor_TooManyItems_MessageBoxText" );
                string Caption = ResourceStrings.GetString( "MRUListItemEditor_TooManyItems_MessageBoxCaption" );

                MessageBox.Show( ErrMsg, Caption, MessageBoxButtons.OK );
                e.NewValue = CheckState.Unchecked;
            }
        }
    }


}
