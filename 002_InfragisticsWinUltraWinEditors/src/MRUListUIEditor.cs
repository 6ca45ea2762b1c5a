using Infragistics.Shared;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{

	#region MRUListUIEditor Class

    /// <summary>
    /// Provides a means of selecting which items are to be in the Most Recently Used (MRU) list for items belonging to the UltraComboEditor.
    /// </summary>
	public class MRUListUIEditor : UITypeEditor
    {
        #region Private Members

        private IWindowsFormsEditorService	edSvc	= null;

		#endregion

		#region GetEditStyle
		/// <summary>
		/// Method override to allow user to pick from a drop down or through a modal dialog.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <returns>A UITypeEditorEditStyle enumeration value, indicating the provided editing style.</returns>
		public override
		UITypeEditorEditStyle GetEditStyle(
								ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}
		#endregion //GetEditStyle

		#region EditValue
		/// <summary>
		/// Method override to allow the user to select an item.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The new value of the object.</returns>
		public override
		object EditValue
			(
			ITypeDescriptorContext context,
			IServiceProvider provider,
			object value
			)
		{

            edSvc = ( IWindowsFormsEditorService )provider.GetService(typeof(IWindowsFormsEditorService));

            UltraComboEditor comboEditor = context.Instance as UltraComboEditor;

            if (null == comboEditor)
                return null;

            if (comboEditor.Items.Count == 0)
            {
                throw new Exception("MRU items cannot be added when the Items collection is empty.");
            }

			MRUListEditorForm aForm = new MRUListEditorForm( comboEditor.ValueList, comboEditor.MRUList, comboEditor.MaxMRUItems );
			this.edSvc.ShowDialog( aForm );

            value = aForm.GetSelectedValues();				

			return value;
		}
		#endregion //EditValue
    }
    #endregion // MRUListUIEditor Class
}
#region SRGEN Generated -- do not edit
namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Resources.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Gets the resource customizer used for the resource strings of this assembly.
        /// </summary>
        public static Infragistics.Shared.ResourceCustomizer Customizer
        {
            get { return global::CustomizerHolder.Customizer; }
        }
    }
}

namespace Infragistics.Shared
{
    using System.ComponentModel;
    using System.Globalization;
    using Infragistics.Shared;
    /// <summary>
    /// Instance class which handles the retrieval of resource strings
    /// from the embedded resource file.
    /// </summary>
    internal sealed class ResourceStrings
    {
        #region Constructor
        private ResourceStrings()
        {
            string resourceName = "Infragistics.Win.UltraWinEditors.strings";

			this.resSvc = new System.Resources.ResourceManager(resourceName, this.GetType().Assembly);
        }
        #endregion Constructor

        #region GetInstance
        private static ResourceStrings GetInstance()
        {
            if (instance == null)
            {
                lock (typeof(ResourceStrings))
                {
                    if (instance == null)
                        instance = new ResourceStrings();
                }
            }

            return instance;
        }
        #endregion GetInstance

        #region GetString
        /// <summary>
        /// Returns a localized string for the specified resource string name. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.
        /// </summary>
        /// <param name="name">The name of the resource string</param>
        /// <returns>The localized string</returns>
        public static string GetString(string name)
        {
            return GetStringForCulture(null, name);
        }

        /// <summary>
        /// Returns a localized string for the specified resource string name that is then formatted with the specified arguments. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.
        /// </summary>
        /// <param name="name">The name of the resource string</param>
        /// <param name="args">The arguments to be used when formatting the resource string.</param>
        /// <returns>The localized formatted string</returns>
        public static string GetFormattedString(string name, params object[] args)
        {
            return GetFormattedStringForCulture(null, name, args);
        }

        /// <summary>
        /// Returns a localized string for the specified resource string name using the specified culture. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.
        /// </summary>
        /// <param name="culture">The CultureInfo object to use when retrieving the localize string</param>
        /// <param name="name">The name of the resource string</param>
        /// <returns>The localized formatted string</returns>
        public static string GetStringForCulture(CultureInfo culture, string name)
        {
            return GetFormattedStringForCulture(culture, name, null);
        }

        /// <summary>
        /// Returns a localized string for the specified resource string name and using the specified culture. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.
        /// </summary>
        /// <param name="culture">The CultureInfo object to use when retrieving the localize string</param>
        /// <param name="name">The name of the resource string</param>
        /// <param name="args">The arguments to be used when formatting the resource string.</param>
        /// <returns>The localized formatted string</returns>
        public static string GetFormattedStringForCulture(CultureInfo culture, string name, params object[] args)
        {
            return GetStringCore(
                true,
                culture,
                name,
                args );
        }

        private static string GetStringCore(
            bool useCustomizedResources,
            CultureInfo culture, 
            string name, 
            params object[] args)
        {
            string messageFormat = null;

            if (useCustomizedResources)
                messageFormat = global::CustomizerHolder.Customizer.GetCustomizedString(name);

            if (messageFormat == null)
            {
                ResourceStrings resources = GetInstance();

                if (resources == null)
                    return null;

                messageFormat = resources.resSvc.GetString(name, culture);
            }

            if (args != null && args.Length > 0)
                return String.Format(messageFormat, args );
            else
                return messageFormat;
        }
        #endregion GetString

        #region GetLocalizedString
        /// <summary>
        /// Returns a localized string for the specified resource string name. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.  Note: This method will ignore any resource customization that the user has set for this resource.
        /// </summary>
        /// <param name="name">The name of the resource string</param>
        /// <returns>The localized formatted string</returns>
        public static string GetLocalizedString(string name)
        {
            return GetLocalizedStringForCulture(null, name);
        }

        /// <summary>
        /// Returns a localized string for the specified resource string name that is then formatted with the specified arguments. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.  Note: This method will ignore any resource customization that the user has set for this resource.
        /// </summary>
        /// <param name="name">The name of the resource string</param>
        /// <param name="args">The arguments to be used when formatting the resource string.</param>
        /// <returns>The localized formatted string</returns>
        public static string GetLocalizedFormattedString(string name, params object[] args)
        {
            return GetLocalizedFormattedStringForCulture(null, name, args);
        }

        /// <summary>
        /// Returns a localized string for the specified resource string name using the specified culture. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.  Note: This method will ignore any resource customization that the user has set for this resource.
        /// </summary>
        /// <param name="culture">The CultureInfo object to use when retrieving the localize string</param>
        /// <param name="name">The name of the resource string</param>
        /// <returns>The localized formatted string</returns>
        public static string GetLocalizedStringForCulture(CultureInfo culture, string name)
        {
            return GetLocalizedFormattedStringForCulture(culture, name, null);
        }

        /// <summary>
        /// Returns a localized string for the specified resource string name and using the specified culture. This method will use the CurrentUICulture to retrieve the localized string that was compiled into the assembly.  Note: This method will ignore any resource customization that the user has set for this resource.
        /// </summary>
        /// <param name="culture">The CultureInfo object to use when retrieving the localize string</param>
        /// <param name="name">The name of the resource string</param>
        /// <param name="args">The arguments to be used when formatting the resource string.</param>
        /// <returns>The localized formatted string</returns>
        public static string GetLocalizedFormattedStringForCulture(CultureInfo culture, string name, params object[] args)
        {
            return GetStringCore(
                false,
                culture,
                name,
                args );
        }
        #endregion GetLocalizedString

        #region GetResourceObject

        /// <summary>
        ///  Returns a localized object for the specified resource object name.
        /// </summary>
        /// <param name="name">The name of the resource</param>
        /// <returns>The localized object</returns>
        public static object GetResourceObject(string name)
        {
            return GetResourceObjectForCulture(null, name);
        }

        /// <summary>
        ///  Returns a localized object for the specified resource object name using the specified culture.
        /// </summary>
        /// <param name="culture">The CultureInfo object to use when retrieving the localize object</param>
        /// <param name="name">The name of the resource object</param>
        /// <returns>The localized object</returns>
        public static object GetResourceObjectForCulture(CultureInfo culture, string name)
        {
            ResourceStrings resources = GetInstance();
            if (resources == null)
                return null;
            return resources.resSvc.GetObject(name, culture);
        }

        #endregion GetResourceObject

        #region Private Variables

        private System.Resources.ResourceManager resSvc = null;

        private static ResourceStrings instance = null;

        #endregion Private Variables
    }

    #region ResDescriptionAttribute
    [System.AttributeUsage(System.AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private bool replaced = false;

        /// <summary>
        /// Constructs the attribute with the specified description that is a resource string name in ResourceStrings.
        /// </summary>
        /// <param name="description">The resource key in ResourceStrings to lookup</param>
        public LocalizedDescriptionAttribute(string description) : base(description)
        {
        }

        /// <summary>
        /// The description stored in this attribute.
        /// </summary>
        public override string Description
        {
            get
            {
                if (!this.replaced)
                {
                    this.replaced = true;
                    this.DescriptionValue = ResourceStrings.GetLocalizedString(base.Description);
                }
                return base.Description;
            }
        }
    }
    #endregion ResDescriptionAttribute

    #region ResCategoryAttribute
    [System.AttributeUsage(System.AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        /// <summary>
        /// Looks up the localized name of a category.
        /// </summary>
        /// <param name="category">The identifer for the category to look up.</param>        
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        /// <summary>
        /// Returns the localized name of a category.
        /// </summary>
        /// <param name="value">The identifer for the category to look up.</param>
        /// <returns>The localized category name, or null if a localized name does not exist.</returns>
        override protected string GetLocalizedString(string value)
        {
            return ResourceStrings.GetLocalizedString(value);
        }
    }
    #endregion ResCategoryAttribute

}
#endregion SRGEN Generated -- do not edit
// ResourceCustomizer support class.
internal class CustomizerHolder
{
	// The resource customizer must be initialized before any resource
	// strings are accessed.
	//
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();

	/// <summary>
	/// Initializes an instance of the class.
	/// </summary>
	public CustomizerHolder() { }
}
