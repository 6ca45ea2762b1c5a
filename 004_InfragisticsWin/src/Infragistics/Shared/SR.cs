using System;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Shared
{

    /// <summary>
    /// Lazily created singleton wrapping the ResourceManager for the "Infragistics.Win.strings"
    /// resources in this assembly.
    /// </summary>
    internal sealed class SR
    {
        // The resource manager to use for localized string resources
        //
        private ResourceManager m_resourceMgr = null;

        /// <summary>
        /// Constructs the string resource table
        /// </summary>
        private SR()
        {
            // Create the string resource table
            //
            string resourceName = "Infragistics.Win.strings";
            m_resourceMgr = new ResourceManager(resourceName, this.GetType().Assembly);
        }


        /// <summary>
        /// Loads the internal resource table if it has not already been loaded, and returns its instance
        /// </summary>
        /// <returns>Instance of the internal resource table</returns>
        private static SR GetInstance()
        {
            // Double-checked lock on typeof(SR). The outer check skips the lock once the instance
            // exists, and the inner check stops two racing threads from both constructing it.
            if (s_instance == null)
            {
                System.Type type = typeof(SR);
                System.Threading.Monitor.Enter(type);

                // Use a double-checked lock for better performance
                //
                try
                {
                    if (s_instance == null)
                    {
                        s_instance = new SR();
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(type);
                }
            }
            return s_instance;
        }

        /// <summary>
        /// Gets the localized string for the specified resource key
        /// </summary>
        /// <param name="key">Key for a localized string</param>
        /// <returns>A localized string</returns>
        public static string GetString(string key)
        {
            // A null culture passes through to ResourceManager, which then uses the current UI
            // culture.
            return GetString((CultureInfo)null, key);
        }

        /// <summary>
        /// Gets the localized string for the specified resource key and formats it with the specified arguments
        /// </summary>
        /// <param name="key">Key for a localized string</param>
        /// <param name="args">Argument for formatting the resource string</param>
        /// <returns>A formatted localized string</returns>
        public static string GetString(string key, params object[] args)
        {
            return GetString((CultureInfo)null, key, args);
        }

        /// <summary>
        /// Gets the localized string for the specified resource key
        /// </summary>
        /// <param name="culture">Culture for the resource string</param>
        /// <param name="key">Key for a localized string</param>
        /// <returns>A localized string</returns>
        public static string GetString(CultureInfo culture, string key)
        {
            return GetString(culture, key, null);
        }

        /// <summary>
        /// Gets the localized string for the specified resource key and formats it with the specified arguments
        /// </summary>
        /// <param name="culture">Culture for the resource string</param>
        /// <param name="key">Key for a localized string</param>
        /// <param name="args">Argument for formatting the resource string</param>
        /// <returns>A formatted localized string</returns>
        public static string GetString(CultureInfo culture, string key, params object[] args)
        {
            return GetString(true, culture, key, args);
        }

        /// <summary>
        /// Gets the localized strings for the specified resource key
        /// </summary>
        /// <param name="useCustomSettings">Used to control if the special shared product customization manager</param>
        /// <param name="culture">Culture for the resource string</param>
        /// <param name="key">Key for a localized string</param>
        /// <param name="args">Argument for formatting the resource string</param>
        /// <returns>A localized string</returns>
        private static string GetString(bool useCustomSettings, CultureInfo culture, string key, params object[] args)
        {
            string value = null;

            // Customized strings take precedence. The resource table is consulted only when no
            // customization exists for the key, or when customizations are bypassed.
            if (useCustomSettings)
            {
                value = global::ResourceCustomizerHolder.Customizer.GetCustomizedString(key);
            }

            if (value == null)
            {
                SR instance = GetInstance();
                if (instance == null)
                    return null;
                value = instance.m_resourceMgr.GetString(key, culture);
            }

            // Formatting happens only when arguments are supplied. A string with literal braces
            // passes through untouched when called without args.
            if (args != null && 0 < args.Length)
            {
                value = string.Format(value, args);
            }

            return value;
        }

        /// <summary>
        /// Gets the resource string for the specified key without applying customizations
        /// </summary>
        /// <param name="key">Key for the string</param>
        /// <returns>The resource string</returns>
        public static string GetStringNoLocalization(string key)
        {
            return GetStringNoLocalization((CultureInfo)null, key);
        }

        /// <summary>
        /// Gets the resource string for the specified key without applying customizations
        /// </summary>
        /// <param name="key">Key for the string</param>
        /// <param name="args">Arguments to use in string format</param>
        /// <returns>A formatted string</returns>
        public static string GetStringNoLocalization(string key, params object[] args)
        {
            return GetStringNoLocalization((CultureInfo)null, key, args);
        }

        /// <summary>
        /// Gets the resource string for the specified key and culture without applying customizations
        /// </summary>
        /// <param name="culture">Culture for the resource string</param>
        /// <param name="key">Key for the string</param>
        /// <returns>The resource string</returns>
        public static string GetStringNoLocalization(CultureInfo culture, string key)
        {
            return GetStringNoLocalization(culture, key, null);
        }

        /// <summary>
        /// Gets the resource string for the specified key and culture without applying customizations
        /// </summary>
        /// <param name="culture">Culture for the resource string</param>
        /// <param name="key">Key for the string</param>
        /// <param name="args">Arguments to use in string format</param>
        /// <returns>A formatted string</returns>
        public static string GetStringNoLocalization(CultureInfo culture, string key, params object[] args)
        {
            // This is the same lookup with the customization step skipped; the culture is still
            // honored.
            return GetString(false, culture, key, args);
        }

        /// <summary>
        /// Gets the resource object for the specified key
        /// </summary>
        /// <param name="key">Key for the image</param>
        /// <returns>An object with the given image key</returns>
        public static object GetImage(string key)
        {
            return GetImage((CultureInfo)null, key);
        }

        /// <summary>
        /// Gets the resource object for the specified key and culture
        /// </summary>
        /// <param name="culture">Culture to get the image from</param>
        /// <param name="key">Key for the image</param>
        /// <returns>An object with the given image key</returns>
        public static object GetImage(CultureInfo culture, string key)
        {
            SR instance = GetInstance();
            if (instance == null)
                return null;

            return instance.m_resourceMgr.GetObject(key, culture);
        }

        /// <summary>
        /// Resource table instance
        /// </summary>
        private static SR                   s_instance = null;
    }

    /// <summary>
    /// Custom CategoryAttribute that is not culture name specific.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// Constructs the shared category attribute
        /// </summary>
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        /// <summary>
        /// Looks up the localized string.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            // The attribute's category text is used as a resource key, and the lookup skips
            // customizations.
            return SR.GetStringNoLocalization(value);
        }
    }

    /// <summary>
    /// Custom DescriptionAttribute that is not culture name specific.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Constructs the shared description attribute
        /// </summary>
        public LocalizedDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description
        {
            get
            {
                // The lookup runs once per attribute instance. After that, DescriptionValue holds
                // the resolved text, and base.Description returns it.
                if (!this.isLocalized)
                {
                    this.isLocalized = true;
                    DescriptionValue = SR.GetStringNoLocalization(base.Description);
                }
                return base.Description;
            }
        }
        // Boolean indicating whether the resource string has been localized.
        //
        private bool isLocalized = false;
    }
}
