namespace Infragistics.Win
{
    /// <summary>
    /// Concrete selection strategy class that selects contiguous rows only.
    /// </summary>
	public class SelectionStrategyContiguous : SelectionStrategyExtended
	{
        /// <summary>
        /// initializes the class with the proper selection manager
        /// </summary>
        /// <param name="selectionManager"></param>
        public SelectionStrategyContiguous(ISelectionManager selectionManager) : base(selectionManager)
        {}

        /// <summary>
        /// discontiguous selection is not allowed by this strategy.
        /// </summary>
        public override bool IsDiscontiguousAllowed
        {
            // With this false, every Ctrl check in the base class fails, so only single items and
            // Shift ranges are possible.
            get { return false; }
        }
	}
}
