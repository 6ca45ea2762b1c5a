#region Using directives

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement used to represent the arrow buttons used by popup style tools.
	/// </summary>
	/// <seealso cref="ToolBase.PopupTool"/>
	/// <remarks>
	/// UIElement used to represent the arrow buttons used by popup style tools.
	/// You normally don't use this class. You may sometimes use it to 
	/// programmatically determine if the user has put the mouse over this 
	/// button.
	/// </remarks>
	public class PopupToolDropDownButtonUIElement : UIElement
	{
		
		internal PopupToolDropDownButtonUIElement( UIElement parent, ToolBase tool ) : base( parent )
		{
			// The tool is kept as the primary context; SetTool swaps it when the element is
			// reused.
			base.PrimaryContext = tool;
		}

		private ArrowUIElement arrowElement = null;
		
		internal ArrowUIElement ArrowElement
		{
			get
			{
				// The arrow ui element.
				//
				ArrowUIElement.ArrowSize arrowSize;
				// Use the large arrow when the toolbars use large images.
				//
				if ( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
				{
					arrowSize = ArrowUIElement.ArrowSize.ExtraLarge;
				}
				else 
				{
					arrowSize = ArrowUIElement.ArrowSize.Small;
				}
						
				// Create the ArrowUIElement...
				// or re-initialize it if it was created before.
				//
				if ( this.arrowElement == null )
				{
					this.arrowElement = new ArrowUIElement( this, this.Tool.ToolbarsManager, ArrowUIElement.ArrowOrientation.Down, arrowSize );
				}
				else
				{					
					// Reusing the existing element keeps its identity while updating orientation
					// and size.
					this.arrowElement.Initialize( ArrowUIElement.ArrowOrientation.Down, arrowSize );
				}

				return this.arrowElement;
			}
		}
	
		/// <summary>
		/// Called to setup default Borders
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{
				if ( this.Tool != null )
				{
					PopupToolBase popupTool = this.Tool.PopupTool;

					if ( popupTool != null )
					{
						// In Office2003 style, when open or not segmented, the left border is
						// dropped so the arrow joins the tool button.
						if ( popupTool.IsOpen || !popupTool.DisplayDropDownArrowSegmented)
						{
							if ( this.Tool.ToolbarsManager.Style == Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003 )
							{
								// Mask off the left side.
								return this.Parent.BorderSides & ( Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom );
							}
						}
					}
				}
				return base.BorderSides;
			}
		}

		/// <summary>
		/// Called to setup default BorderStyle
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				// If this is part of a popup tool that is open then look sunken with the
				// 'Office2000' style, otherwise look the same as the parent.
				//
				PopupToolBase popupTool = this.Tool.PopupTool;

				// An open popup looks sunken in Office2000 style; other styles follow the parent
				// element.
				if ( popupTool != null && popupTool.IsOpen )
				{
					if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					{
						return UIElementBorderStyle.InsetSoft;
					}
					else
					{
						return this.Parent.BorderStyle;
					}
				}

				// This is not in an open popup, 
				//	so only draw a border if 'Active'
				//
				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				{
					// When closed in Office2000 style, a border shows only while the tool is
					// active.
					if ( this.Tool.IsActiveTool)
					{
						return UIElementBorderStyle.RaisedSoft;
					}
					else 
					{
						return UIElementBorderStyle.None;
					}
				}
				else
				{
					return this.Parent.BorderStyle;
				}
			}
		}

		/// <summary>
		/// Called to draw the backcolor for the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Do not call the base function...
		}

		/// <summary>
		/// Called to draw background of the image.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Do not call the base function...
		}

		/// <summary>
		/// Returns the tool for which this UI element is created.
		/// </summary>		
		public ToolBase Tool
		{
			get 
			{ 
				return this.PrimaryContext as ToolBase;
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> of the tool for which this UI element is created.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Tool.ToolbarsManager;
			}
		}


		/// <summary>
		/// Called when the mouse is clicked within the element
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(MouseEventArgs e,
											bool adjustableArea,
											ref UIElement captureMouseForElement )
		{
			// The parent of the PopupToolDropDownButtonUIElement is the 
			//		PopupToolUIElement, which processes the mouse down.
			//
			PopupToolUIElement parentElement = this.Parent as PopupToolUIElement;
			// Mouse down goes to the parent popup element so arrow and button act as one control.
			if ( parentElement != null )
				return parentElement.ProcessMouseDown( e, adjustableArea, ref captureMouseForElement );
			else
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Positions the arrow element in the center of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Get this element's outside rect..
			//
			Rectangle rect = this.Rect;

			// And the rect we will use to position our child
			//
			Rectangle rectTemp = new Rectangle(0,0,0,0);

			// Clear any elements created if we have re-sized.
			//
			this.ChildElements.Clear();

			// Position the Arrow Element, based on size of image,
			//
			rectTemp.Size = this.ArrowElement.Image.Size;
			// Centers the arrow. Example: a 13x22 rect with a 5x3 arrow image gives offsets of 4
			// and 9.
			rectTemp.Offset(rect.Left + (rect.Width - rectTemp.Width) / 2,rect.Top + (rect.Height - rectTemp.Height) / 2);
			
			this.ArrowElement.Rect = rectTemp;
			this.ChildElements.Add( this.ArrowElement );
		}

		internal void SetTool( ToolBase tool )
		{
			base.PrimaryContext = tool;
		}
	}
}
