using System;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The tabs of a <see cref="TabInfo"/>. A change of a tab is passed on to the tab info.
	/// </summary>
	public class TabItemsCollection : KeyedSubObjectsCollectionBase
	{
		private TabInfo tabInfo = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tabInfo">The tab info that owns the tabs.</param>
		public TabItemsCollection( TabInfo tabInfo )
		{
			this.tabInfo = tabInfo;
		}

		/// <summary>
		/// Returns the tab info that owns the tabs.
		/// </summary>
		public TabInfo TabInfo
		{
			get { return this.tabInfo; }
		}

		/// <summary>
		/// Returns the tab at the specified index.
		/// </summary>
		public TabItemBase this[ int index ]
		{
			get { return (TabItemBase)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the number of visible tabs.
		/// </summary>
		public int VisibleItemsCount
		{
			get
			{
				int count = 0;

				for ( int i = 0; i < this.Count; i++ )
				{
					if ( this[ i ].Visible )
						count++;
				}

				return count;
			}
		}

		/// <summary>
		/// Removes all the tabs.
		/// </summary>
		public void Clear()
		{
			if ( this.Count == 0 )
				return;

			this.InternalClear();
			this.NotifyPropChange( TabPropertyIds.Tabs );
		}

		/// <summary>
		/// Sorts the tabs by the comparer, or by their text when it is null.
		/// </summary>
		internal void SortHelper( IComparer comparer )
		{
			if ( null == comparer )
				comparer = new TextComparer();

			this.List.Sort( comparer );
			this.NotifyPropChange( TabPropertyIds.Tabs );
		}

		/// <summary>
		/// Tabs are hooked when they are added and unhooked when they are removed.
		/// </summary>
		protected override void InternalInsert( int index, object item )
		{
			base.InternalInsert( index, item );

			((TabItemBase)item).SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( TabPropertyIds.Tabs );
		}

		protected override void InternalRemoveAt( int index )
		{
			TabItemBase tab = this[ index ];

			base.InternalRemoveAt( index );

			tab.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.NotifyPropChange( TabPropertyIds.Tabs );
		}

		protected override void InternalClear()
		{
			for ( int i = 0; i < this.Count; i++ )
				this[ i ].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.InternalClear();
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( TabPropertyIds.TabItem, propChange );
		}

		private class TextComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				return string.Compare( ((TabItemBase)x).Text, ((TabItemBase)y).Text );
			}
		}
	}
}
