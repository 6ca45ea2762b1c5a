/*
 * Lets a UI element be resized by dragging its right or bottom border, or its left or top border
 * when a subclass turns those on. Hit-testing checks a 5-pixel strip around each enabled border
 * and records in the two protected flags which border was hit. GetAdjustableCursor and
 * GetAdjustmentRange run those checks themselves, so they always use fresh flags. While
 * adjustmentInfo is set, mouse moves clamp the drag offset to the range and move XOR-drawn bars.
 * Mouse-up erases the bars, resizes the element and raises ElementAdjusted, and an aborted capture
 * erases the bars and calls the abort hook.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using directives

namespace Infragistics.Win
{
	public class AdjustableUIElement : UIElement
    {
	    #region Private Class AdjustmentInfo

        /// <summary>
        /// Per-drag state: the mouse position where the drag began, the last clamped offset from
        /// it, and the limits and bar rectangles from GetAdjustmentRange.
        /// </summary>
        private class AdjustmentInfo
		{
			internal AdjustmentInfo()
            {
            }

		    internal Point startPoint = new Point();
		    internal Point currentDelta = new Point();
		    internal UIElementAdjustmentRangeParams range = new UIElementAdjustmentRangeParams();
		}

	    #endregion Private Class AdjustmentInfo

        /// <summary>
        /// Non-null only while a drag is in progress; the mouse, abort and bar-drawing methods do
        /// nothing while it is null.
        /// </summary>
        private AdjustmentInfo adjustmentInfo;
	    private bool supportsUpDownAdjustments;
	    private bool supportsLeftRightAdjustments;

	    /// <summary>
	    /// Explicit accessors keep handlers in elementAdjustedHandler, which OnElementAdjusted
	    /// invokes.
	    /// </summary>
	    public event UIElementAdjustedEventHandler ElementAdjusted
        {
            add // Event
		    {
			    if( null == this.elementAdjustedHandler )
			    {
				    this.elementAdjustedHandler = value;
				    return;
			    }
			    this.elementAdjustedHandler = ( UIElementAdjustedEventHandler )System.Delegate.Combine( this.elementAdjustedHandler, value );
		    }
		    remove // Event
		    {
			    if( null != this.elementAdjustedHandler )
				    this.elementAdjustedHandler = ( UIElementAdjustedEventHandler )
					    System.Delegate.Remove( this.elementAdjustedHandler, value );
		    }
	    }

	    /// <summary>
	    /// Written by the hit-test methods: true when the last hit was on the bottom (or right)
	    /// border, false for the top (or left). Which edge the cursor and range are computed for
	    /// depends on these.
	    /// </summary>
	    protected bool initialUpDownAdjustmentPointInBottomBorder = true;
	    protected bool initialLeftRightAdjustmentPointInRightBorder = true;
	    private UIElementAdjustedEventHandler elementAdjustedHandler = null;

	    /// <summary>
	    /// The base constructor runs before the null check, so base(parent) already receives a null
	    /// parent before the exception is thrown.
	    /// </summary>
	    public AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ):base( parent )
        {
		    this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
		    this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		    this.adjustmentInfo = null;
			
		    if ( parent == null )
			    throw new ArgumentNullException();
	    }

	    protected bool SupportsUpDownAdjustments
        {
		    get
            {
			    return this.supportsUpDownAdjustments;
		    }
	    }

	    protected virtual bool SupportsUpDownAdjustmentsFromTopBorder
        {
		    get
            {
			    return false;
		    }
	    }

	    protected virtual bool SupportsUpDownAdjustmentsFromBottomBorder
        {
		    get
            {
			    return true;
		    }
	    }

	    protected bool SupportsLeftRightAdjustments
        {
		    get
            {
			    return this.supportsLeftRightAdjustments;
		    }
	    }

	    protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder
        {
		    get
            {
			    return false;
		    }
	    }

	    protected virtual bool SupportsLeftRightAdjustmentsFromRightBorder
        {
		    get
            {
			    return true;
		    }
	    }

	    protected virtual bool DrawAdjustmentBarWhileSizing
        {
		    get
            {
			    return true;
		    }
	    }
    
	    public override bool Adjustable
        {
		    get
            {
			    return true;
		    }
	    }

	    /// <summary>
	    /// The bottom strip covers the last 3 rows inside the element and 2 below it; the top strip
	    /// covers 3 rows above and 2 inside. For Y=10 and Height=20, bottom rows are 27–31 and top
	    /// rows are 7–11. If both strips contain the point, which only happens on a short element,
	    /// the top check runs last and leaves the flag false.
	    /// </summary>
	    public virtual bool SupportsUpDownAdjustmentsFromPoint( Point point )
        {
		    if( !this.SupportsUpDownAdjustments || !this.Adjustable )
			    return false;

		    Rectangle rectangle = this.rectValue;
		    Rectangle rectangle2 = this.rectValue;
		    if( this.SupportsUpDownAdjustmentsFromBottomBorder )
		    {
			    rectangle.Offset( 0, rectangle.Height - 3 );
			    rectangle.Height = 5;
		    }
		    if( this.SupportsUpDownAdjustmentsFromTopBorder )
		    {
			    rectangle2.Offset( 0, -3 );
			    rectangle2.Height = 5;
		    }

		    bool result = false;
		    if( this.SupportsUpDownAdjustmentsFromBottomBorder && rectangle.Contains( point ) )
		    {
			    result = true;
			    this.initialUpDownAdjustmentPointInBottomBorder = true;
		    }
		    if( this.SupportsUpDownAdjustmentsFromTopBorder && rectangle2.Contains( point ) )
		    {
			    result = true;
			    this.initialUpDownAdjustmentPointInBottomBorder = false;
		    }
		
		    return result;
	    }

	    /// <summary>
	    /// Same strip logic as the up/down test, applied to the right and left edges, with the
	    /// right edge tested first so the left edge wins a tie.
	    /// </summary>
	    public virtual bool SupportsLeftRightAdjustmentsFromPoint( Point point )
        {
		    if( !this.SupportsLeftRightAdjustments || !this.Adjustable )
			    return false;

		    Rectangle rectangle = this.rectValue;
		    Rectangle rectangle2 = this.rectValue;
		    if( this.SupportsLeftRightAdjustmentsFromRightBorder )
		    {
			    rectangle2.Offset( rectangle2.Width - 3, 0 );
			    rectangle2.Width = 5;
		    }
		    if( this.SupportsLeftRightAdjustmentsFromLeftBorder )
		    {
			    rectangle.Offset( -3, 0 );
			    rectangle.Width = 5;
		    }

		    bool result = false;
		    if( this.SupportsLeftRightAdjustmentsFromRightBorder && rectangle2.Contains( point ) )
		    {
			    result = true;
			    this.initialLeftRightAdjustmentPointInRightBorder = true;
		    }
		    if( this.SupportsLeftRightAdjustmentsFromLeftBorder && rectangle.Contains( point ) )
		    {
			    result = true;
			    this.initialLeftRightAdjustmentPointInRightBorder = false;
		    }
		
		    return result;
	    }

	    public override bool PointInAdjustableArea( Point point )
        {
		    return this.SupportsLeftRightAdjustmentsFromPoint( point ) || this.SupportsUpDownAdjustmentsFromPoint( point );
	    }

	    /// <summary>
	    /// A point in both a horizontal and a vertical strip is a corner. Bottom-right or top-left
	    /// gives the NW–SE cursor, and the other two corners give NE–SW. Returns null when no strip
	    /// is hit.
	    /// </summary>
	    public override Cursor GetAdjustableCursor( Point point )
        {
		    if( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
		    {
			    if( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			    {
				    if( this.initialUpDownAdjustmentPointInBottomBorder && 
					    this.initialLeftRightAdjustmentPointInRightBorder ||
					    !this.initialUpDownAdjustmentPointInBottomBorder &&
					    !this.initialLeftRightAdjustmentPointInRightBorder )
				    {
					    return Cursors.SizeNWSE;
				    }
				    return Cursors.SizeNESW;
			    }
			    return Cursors.SizeWE;
		    }
    
		    if( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			    return Cursors.SizeNS;
		    
		    return null;
	    }

	    /// <summary>
	    /// Limits are offsets from the drag start. For a bottom-border drag on a 20-pixel-high
	    /// element, maxDeltaUp is -19, so the height can shrink to no less than 1. maxDeltaDown is
	    /// the gap to the parent's bottom. Each bar is a zero-thickness rectangle spanning the
	    /// parent, offset to the edge being dragged.
	    /// </summary>
	    public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
        {
		    range = new UIElementAdjustmentRangeParams();
		    Rectangle rect = this.Rect;
		    Rectangle rect2 = this.Parent.Rect;

		    if( this.SupportsUpDownAdjustmentsFromPoint( point ) )
		    {
			    if( this.initialUpDownAdjustmentPointInBottomBorder )
			    {
				    range.maxDeltaUp = -(rect.Height - 1);
				    range.maxDeltaDown = rect2.Bottom - rect.Bottom;
				    range.upDownAdjustmentBar.Width = rect2.Width;
				    range.upDownAdjustmentBar.Height = 0;
				    range.upDownAdjustmentBar.Offset( rect2.Left, rect.Bottom );
			    }
			    else
			    {
				    // Dragging the top edge can move it up as far as the parent's top, or down
				    // until 1 pixel of height remains.
				    range.maxDeltaUp = -(rect.Top - rect2.Top);
				    range.maxDeltaDown = rect.Height - 1;
				    range.upDownAdjustmentBar.Width = rect2.Width;
				    range.upDownAdjustmentBar.Height = 0;
				    range.upDownAdjustmentBar.Offset( rect2.Left, rect.Top );
			    }
		    }

		    if( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
		    {
			    if( this.initialLeftRightAdjustmentPointInRightBorder )
			    {
				    range.maxDeltaLeft = -(rect.Width - 1);
				    range.maxDeltaRight = rect2.Right - rect.Right;
				    range.leftRightAdjustmentBar.Height = rect2.Height;
				    range.leftRightAdjustmentBar.Width = 0;
				    range.leftRightAdjustmentBar.Offset( rect.Right, rect2.Top + 1 );
			    }
			    else
			    {
				    range.maxDeltaLeft = -(rect.Left - rect2.Left);
				    range.maxDeltaRight = rect.Width - 1;
				    range.leftRightAdjustmentBar.Height = rect2.Height;
				    range.leftRightAdjustmentBar.Width = 0;
				    range.leftRightAdjustmentBar.Offset( rect.Left, rect2.Top + 1 );
			    }
		    }
	    }

	    protected virtual bool CanStartAdjustment( MouseEventArgs e )
        {
		    return true;
	    }

	    protected virtual void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
        {
	    }

	    /// <summary>
	    /// Reversible drawing is XOR-based, so calling this twice with the same bar restores the
	    /// screen. It is skipped when the range allows no vertical movement at all.
	    /// </summary>
	    protected void InvertHorizontalBar()
        {
		    if( this.adjustmentInfo != null && this.DrawAdjustmentBarWhileSizing &&
			    ( this.adjustmentInfo.range.maxDeltaUp != 0 || this.adjustmentInfo.range.maxDeltaDown != 0 ) )
		    {
			    if( this.adjustmentInfo.range.upDownAdjustmentBar.Height < 1 )
				    this.InvertLine( this.adjustmentInfo.range.upDownAdjustmentBar );
			    else
				    this.InvertRect( this.adjustmentInfo.range.upDownAdjustmentBar );
		    }
	    }

	    protected void InvertVerticalBar()
        {
		    if( this.adjustmentInfo != null && this.DrawAdjustmentBarWhileSizing &&
			    ( this.adjustmentInfo.range.maxDeltaLeft != 0 || this.adjustmentInfo.range.maxDeltaRight != 0 ) )
		    {
			    if( this.adjustmentInfo.range.leftRightAdjustmentBar.Width < 1 )
				    this.InvertLine( this.adjustmentInfo.range.leftRightAdjustmentBar );
			    else
				    this.InvertRect( this.adjustmentInfo.range.leftRightAdjustmentBar );
		    }
	    }

	    protected virtual void InvertRect( Rectangle rect )
        {
		    ControlPaint.FillReversibleRectangle( this.Control.RectangleToScreen( rect ), Color.Black );
	    }

	    /// <summary>
	    /// The line runs from the bar's screen top-left by its width and height, so a zero-width
	    /// bar draws a vertical line and a zero-height bar a horizontal one.
	    /// </summary>
	    protected virtual void InvertLine( Rectangle rect )
        {
		    Point topLeft = this.Control.RectangleToScreen( rect ).Location;
		    Point point = topLeft;
		    point.Offset( rect.Width, rect.Height );
		    ControlPaint.DrawReversibleLine( topLeft, point, Color.Black );
	    }

	    protected internal override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
        {
		    if( this.adjustmentInfo == null )
			    return;

		    // Clamps each axis separately. With maxDeltaLeft = -19, a raw X offset of -30 becomes
		    // -19, and a positive offset above maxDeltaRight is cut to it.
		    Point delta = new Point( e.X - this.adjustmentInfo.startPoint.X, e.Y - this.adjustmentInfo.startPoint.Y );
		    if( delta.X < 0 )
		    {
			    if( delta.X < this.adjustmentInfo.range.maxDeltaLeft )
				    delta.X = this.adjustmentInfo.range.maxDeltaLeft;
		    }
		    else if( delta.X > this.adjustmentInfo.range.maxDeltaRight )
			    delta.X = this.adjustmentInfo.range.maxDeltaRight;
		    
		    if( delta.Y < 0 )
		    {
			    if( delta.Y < this.adjustmentInfo.range.maxDeltaUp )
				    delta.Y = this.adjustmentInfo.range.maxDeltaUp;
		    }
		    else if( delta.Y > this.adjustmentInfo.range.maxDeltaDown )
			    delta.Y = this.adjustmentInfo.range.maxDeltaDown;

		    // OnNewDeltaX and OnNewDeltaY read the old currentDelta, so it is updated only after
		    // them. Any exception is swallowed, and then currentDelta keeps its previous value.
		    try
		    {
			    if( delta.X != this.adjustmentInfo.currentDelta.X )
				    this.OnNewDeltaX( delta.X );
			    if( delta.Y != this.adjustmentInfo.currentDelta.Y )
				    this.OnNewDeltaY( delta.Y );
			    this.adjustmentInfo.currentDelta = delta;
		    }
		    catch
		    {
		    }
	    }

	    /// <summary>
	    /// Erases the bar at its old position, shifts it by the change since the last move, and
	    /// redraws it. From 5 to 8 the bar moves 3 pixels.
	    /// </summary>
	    protected virtual void OnNewDeltaX( int newDeltaX )
        {
		    this.InvertVerticalBar();
		    this.adjustmentInfo.range.leftRightAdjustmentBar.Offset( newDeltaX - this.adjustmentInfo.currentDelta.X, 0 );
		    this.InvertVerticalBar();
	    }

	    protected virtual void OnNewDeltaY( int newDeltaY )
        {
		    this.InvertHorizontalBar();		
		    this.adjustmentInfo.range.upDownAdjustmentBar.Offset( 0, newDeltaY - this.adjustmentInfo.currentDelta.Y );
		    this.InvertHorizontalBar();
	    }

	    /// <summary>
	    /// Both bars are inverted once more to erase them before the size changes. Returns true
	    /// only when a drag was in progress.
	    /// </summary>
	    protected internal override bool OnMouseUp( MouseEventArgs e )
        {
		    if( this.adjustmentInfo != null )
		    {
			    this.InvertHorizontalBar();
			    this.InvertVerticalBar();
				
			    this.ApplyAdjustment( this.adjustmentInfo.currentDelta );			    
                this.OnElementAdjusted( this.adjustmentInfo.currentDelta );
			    this.adjustmentInfo = null;
			    return true;
		    }
		    return false;
	    }

        /// <summary>
        /// Only Width and Height change, so the location stays put even when the drag was on the
        /// top or left border. The parent's children are marked dirty after the new rectangle is
        /// stored.
        /// </summary>
        public virtual void ApplyAdjustment( Point delta )
        {            
            Rectangle rect = this.Rect;           
                        
            rect.Width += delta.X;
            rect.Height += delta.Y;
            
            this.rectValue = rect;
            
            this.Parent.DirtyChildElements();
        }

        public virtual void OnElementAdjustmentAborted()
        {
        }

		/// <summary>
		/// The hosting control is passed as the sender. Handlers are not called when the element
		/// has no control.
		/// </summary>
		public virtual void OnElementAdjusted( Point delta )
        {
            Control control = this.Control;
            
            if ( ( null != this.elementAdjustedHandler ) && ( null != control ) )
		        this.elementAdjustedHandler( control, new UIElementAdjustedEventArgs( this, delta ) );
        }

	    protected internal override void OnCaptureAborted()
        {
		    if( this.adjustmentInfo != null )
		    {
			    this.InvertHorizontalBar();
			    this.InvertVerticalBar();

                this.OnElementAdjustmentAborted();
                
			    this.adjustmentInfo = null;			
		    }
	    }
    }
}
