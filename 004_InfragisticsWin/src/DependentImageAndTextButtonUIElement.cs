#region Using directives

using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion Using directives

namespace Infragistics.Win
{
	#region DependentImageAndTextButtonUIElement class

	/// <summary>
	/// A class that provides an element which provides the functionality of an image and text button.
	/// </summary>
	public class DependentImageAndTextButtonUIElement : ImageAndTextButtonUIElementBase
	{
		#region Private Members

		private IUIElementImageAndTextProvider provider = null;
		
		#endregion // Private Members			

		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DependentImageAndTextButtonUIElement"/> class.
        /// </summary>
        /// <param name="provider">The provider that supplies the Image and Text</param>
        /// <param name="parent">The parent element in the control's hierarchy.</param>
		public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent) : base(parent)		
		{
			this.InitProvider(provider);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="DependentImageAndTextButtonUIElement"/> class.
        /// </summary>
        /// <param name="provider">The provider that supplies the Image and Text</param>
        /// <param name="parent">The parent element in the control's hierarchy.</param>
        /// <param name="buttonType">The button type.</param>
        public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent, UIElementButtonType buttonType) : base(parent, buttonType)		
		{
			this.InitProvider(provider);
		}

		/// <summary>
		/// Initializes the Provider.
		/// </summary>
		/// <param name="provider">Provider to initialize</param>
		public void InitProvider(IUIElementImageAndTextProvider provider)
		{
			// A null provider is rejected because Provider is read whenever the image or text is
			// needed.
			if (provider == null)
				throw new System.ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_40"));
			
			this.provider = provider;
		}
		#endregion Constructor

		#region Base Class Overrides
		/// <summary>
		/// The associated provider for the element.
		/// </summary>
        protected override IUIElementImageAndTextProvider Provider
		{
			get { return this.provider; }
		}

		#endregion Base Class Overrides
	}
	#endregion // DependentImageAndTextButtonUIElement class
}
