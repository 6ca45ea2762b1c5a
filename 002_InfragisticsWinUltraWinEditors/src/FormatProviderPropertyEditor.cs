/*
 * Shows a dialog that lists every specific culture, one row each, for picking an IFormatProvider
 * in the designer. The provider passed to the constructor is kept and is also used to preselect
 * its row. The rows and the _cultureInfos list are built together on Load, so a row's Index finds
 * its CultureInfo. OK stores the selected culture, while Cancel keeps the provider passed in. The
 * caller reads the result from FormatProvider after the dialog closes. The
 * FormatProviderTypeConverter in the same file reports that it can convert to an
 * InstanceDescriptor, and it hands any other conversion to the base converter.
 */
using System;using Infragistics.Shared;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Globalization;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Provides a means of selecting a format provider in the designer.
    /// </summary>
    public class FormatProviderPropertyEditor : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView cultureInfoView;
        /// <summary>
        /// Holds the CultureInfo behind each list row, in the same order as the rows, so OK_Click
        /// can find a culture from the selected row's Index. It is emptied and refilled each time
        /// the list is populated.
        /// </summary>
        private System.Collections.ArrayList _cultureInfos = null;
        /// <summary>
        /// Starts as the provider passed in and is replaced only when OK is clicked with a row
        /// selected. FormatProvider returns it.
        /// </summary>
        private System.IFormatProvider _formatProvider = null;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.ComponentModel.Container components = null;

        #region Constructor
        //=============================================================================
        // Constructor
        //=============================================================================
        /// <summary>
        /// Initializes a new instance with the specified format provider.
        /// </summary>
        public FormatProviderPropertyEditor( ref IFormatProvider formatProvider )
        {
            // Kept so PopulateListViewWithCultureInfo can preselect the row with the same LCID,
            // and so Cancel has a value to hand back.
            this._formatProvider = formatProvider;
            this.InitializeComponent();

            // Set after InitializeComponent so the resource strings replace the fixed English
            // texts that it assigns.
            cancelButton.Text = ResourceStrings.GetString("LDR_CloseButton");
            okButton.Text = ResourceStrings.GetString("LDR_OKButton");
            this.Text = ResourceStrings.GetString("LDR_CultureInfoForm_Title");
        }

        #endregion //Constructor

        #region Properties

        #region FormatProvider

        /// <summary>
        /// Retrieve the format provider the user selected so it may be set on the property.
        /// </summary>
        public IFormatProvider FormatProvider
        {
            get
            {
                return _formatProvider;
            }
        }

        #endregion // FormatProvider

        #endregion //Properties

        #region Methods

        #region Protected
        //=============================================================================
        // Dispose()
        //=============================================================================
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion //Protected

        #region Private

        #region InitializeComponent

        /// <summary>
        /// Method called by the constructor to initialize the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.cultureInfoView = new System.Windows.Forms.ListView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            //
            // cultureInfoView
            //
            this.cultureInfoView.Dock = System.Windows.Forms.DockStyle.Top;
            this.cultureInfoView.Name = "cultureInfoView";
            this.cultureInfoView.Size = new System.Drawing.Size(446, 252);
            this.cultureInfoView.TabIndex = 3;
            this.cultureInfoView.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            //
            // splitter1
            //
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 252);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(446, 3);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.okButton);

            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 255);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 31);
            this.panel1.TabIndex = 5;
            //
            // cancelButton
            //
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.Location = new System.Drawing.Point(366, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_InvokeMethod);
            //
            // okButton
            //
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(286, 5);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_InvokeMethod);
            //
            // FormatProviderPropertyEditor
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(446, 286);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.cultureInfoView);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormatProviderPropertyEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormatProvider Property Editor";
            this.Load += new System.EventHandler(this.FormatProviderPropertyEditor_Load);

            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion //InitializeComponent

        #region InitListView

        /// <summary>
        /// Clears the rows and columns before setting up a three-column detail view with single,
        /// full-row selection. Calling it again therefore does not add duplicate columns.
        /// </summary>
        private void InitListView()
        {
            this.cultureInfoView.Items.Clear();
            this.cultureInfoView.Columns.Clear();

            this.cultureInfoView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.cultureInfoView.LabelEdit = false;
            this.cultureInfoView.View = View.Details;
            this.cultureInfoView.FullRowSelect = true;
            this.cultureInfoView.MultiSelect = false;

            this.cultureInfoView.Columns.Add("Locale ID", 75, HorizontalAlignment.Right);
            this.cultureInfoView.Columns.Add("Display Name", 150, HorizontalAlignment.Left);
            this.cultureInfoView.Columns.Add("Native Name", 200, HorizontalAlignment.Left);
        }
        #endregion //InitListView

        #region PopulateListViewWithCultureInfo

        /// <summary>
        /// Populates the list view with available cultures.
        /// </summary>
        protected virtual void PopulateListViewWithCultureInfo()
        {
            // The rows and _cultureInfos are both emptied first, so row i and entry i keep
            // referring to the same culture.
            InitListView();

            if ( _cultureInfos != null )
            {
                _cultureInfos.Clear();
            }
            else
            {
                _cultureInfos = new ArrayList();
            }

            // Neutral cultures are requested here but skipped in the loop, so only specific
            // cultures become rows.
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.NeutralCultures | CultureTypes.InstalledWin32Cultures);

            string localeID = string.Empty;
            string displayName = string.Empty;
            string nativeName = string.Empty;
            CultureInfo culture = null;
            IFormatProvider formatProv = null;

            for ( int i = 0; i < cultures.Length; i++ )
            {
                // Reset on each pass so that a neutral culture leaves formatProv null and adds no
                // row.
                formatProv = null;

                culture = cultures[i];

                if ( !culture.IsNeutralCulture )
                {
                    formatProv = culture;
                }

                if ( formatProv != null )
                {
                    localeID = culture.LCID.ToString();
                    displayName = culture.DisplayName;
                    nativeName = culture.NativeName;

                    ListViewItem item = new ListViewItem( localeID );
                    item.SubItems.Add( displayName );
                    item.SubItems.Add( nativeName );

                    this.cultureInfoView.Items.Add( item );

                    // Added right after its row, which keeps _cultureInfos[i] as the culture shown
                    // in row i.
                    _cultureInfos.Add( formatProv );

                    // Only a CultureInfo provider can be matched. For example, a provider with
                    // LCID 1033 selects the row whose Locale ID column reads 1033 and scrolls that
                    // row into view.
                    if ( this.FormatProvider != null && this.FormatProvider is CultureInfo )
                    {
                        CultureInfo cul = this.FormatProvider as CultureInfo;

                        if ( cul.LCID == culture.LCID )
                        {
                            item.Selected = true;
                            item.EnsureVisible();
                        }
                    }
                }
            }
            // OK starts disabled and is enabled again by listBox_SelectedIndexChanged.
            okButton.Enabled = false;
        }
        #endregion //PopulateListViewWithCultureInfo

        #region FormatProviderPropertyEditor_Load

        private void FormatProviderPropertyEditor_Load( object sender, System.EventArgs e )
        {
            this.PopulateListViewWithCultureInfo();
        }
        #endregion //FormatProviderPropertyEditor_Load

        #region OK_Click

        /// <summary>
        /// Uses the first selected row's Index to take the culture from _cultureInfos. If no row is
        /// selected, the passed-in provider is kept. The form closes in both cases.
        /// </summary>
        private void OK_Click( object sender, EventArgs e )
        {
            if ( this.cultureInfoView.SelectedItems.Count > 0 )
            {
                _formatProvider = _cultureInfos[this.cultureInfoView.SelectedItems[0].Index] as IFormatProvider;
            }
            this.Close();
        }
        #endregion //OK_Click

        #region Cancel_Click

        /// <summary>
        /// Closes without touching _formatProvider, so the caller reads back the provider it passed
        /// in.
        /// </summary>
        private void Cancel_Click( object sender, EventArgs e )
        {
            this.Close();
        }
        #endregion //Cancel_Click

        #region okButton_InvokeMethod

        /// <summary>
        /// Click handler for the OK button; all the work happens in OK_Click.
        /// </summary>
        private void okButton_InvokeMethod( object sender, EventArgs e )
        {
            this.OK_Click( sender, e );
        }
        #endregion //okButton_InvokeMethod

        #region cancelButton_InvokeMethod

        /// <summary>
        /// Click handler for the Cancel button; all the work happens in Cancel_Click.
        /// </summary>
        private void cancelButton_InvokeMethod( object sender, EventArgs e )
        {
            this.Cancel_Click( sender, e );
        }
        #endregion //cancelButton_InvokeMethod

        #region listBox_SelectedIndexChanged

        /// <summary>
        /// Any change of selection enables OK, including one that clears the selection. In that
        /// case OK keeps the old provider.
        /// </summary>
        private void listBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            this.okButton.Enabled = true;
        }
        #endregion //listBox_SelectedIndexChanged

        #endregion //Private
        #endregion //Methods
    }

    /// <summary>
    /// Type converter used to serialize format provider values in the designer.
    /// </summary>
    public sealed class FormatProviderTypeConverter : TypeConverter
    {
        /// <summary>
        /// Override of the base class method handling the conversion to InstanceDescriptors.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType">The System.Type to convert the current object to.</param>
        /// <returns></returns>
        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            // Reporting InstanceDescriptor support lets the designer ask ConvertTo for a
            // description of how to recreate the value.
            if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
                return true;

            return base.CanConvertTo( context, destinationType );
        }

        /// <summary>
        /// Override of the base class method handling the conversion to InstanceDescriptors.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType">The System.Type to convert the format provider to.</param>
        /// <returns>The converted object.</returns>
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
            // A null destination type is rejected before any other check.
            if ( null == destinationType )
                throw new ArgumentNullException( ResourceStrings.GetString( "LE_V2_Exception_0" ) );

            if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is IFormatProvider )
            {
                ConstructorInfo ctor = typeof( IFormatProvider ).GetConstructor( new Type[0] );
                if ( null != ctor )
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ctor, new object[0], false );
            }

            // Other destination types, and values that are not an IFormatProvider, are handed to
            // the base converter.
            return base.ConvertTo( context, culture, value, destinationType );
        }
    }
}
