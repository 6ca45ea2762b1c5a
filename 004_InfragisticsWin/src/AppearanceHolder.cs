using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Holds the appearance of one property of a control or object: an appearance of its own,
	/// created when first read, or an appearance it shares with others, such as one of the
	/// <see cref="Collection"/>. The changes of the appearance are passed on unchanged to the
	/// listeners of the holder.
	/// </summary>
	public class AppearanceHolder : SubObjectBase
	{
		#region Members

		private AppearanceBase appearance = null;
		private AppearancesCollection collection = null;

		#endregion Members

		#region Constructor

		/// <summary>
		/// Creates a holder without an appearance.
		/// </summary>
		public AppearanceHolder()
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the appearances collection that shared appearances of the holder come from.
		/// </summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set
			{
				this.collection = value;
				this.LinkToCollection();
			}
		}

		/// <summary>
		/// True when the holder holds an appearance.
		/// </summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>
		/// Gets or sets the appearance; reading it creates an appearance of the holder's own when
		/// it holds none.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.SetAppearance( new Appearance() );

				return this.appearance;
			}
			set
			{
				if ( value == this.appearance )
					return;

				this.SetAppearance( value );
				this.NotifyPropChange( AppearancePropIds.Appearance );
			}
		}

		/// <summary>
		/// The appearance whose properties are used: the held appearance, or the root of a held
		/// linked appearance. Null when the holder holds no appearance.
		/// </summary>
		public Appearance RootAppearance
		{
			get
			{
				LinkedAppearance linked = this.appearance as LinkedAppearance;

				if ( null != linked )
					return linked.RootAppearance;

				return this.appearance as Appearance;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Drops the appearance of the holder.
		/// </summary>
		public void Reset()
		{
			if ( null == this.appearance )
				return;

			this.SetAppearance( null );
			this.NotifyPropChange( AppearancePropIds.Appearance );
		}

		/// <summary>
		/// True when the appearance has values to save or is one of the collection's appearances.
		/// </summary>
		public bool ShouldSerialize()
		{
			if ( null == this.appearance )
				return false;

			if ( this.HoldsCollectionAppearance )
				return true;

			return this.appearance.ShouldSerialize();
		}

		/// <summary>
		/// Returns a holder with the same collection: an appearance of this holder's own is
		/// copied, a shared one stays shared.
		/// </summary>
		public AppearanceHolder Clone()
		{
			AppearanceHolder clone = new AppearanceHolder();
			clone.collection = this.collection;

			if ( null != this.appearance )
				clone.SetAppearance( this.HoldsCollectionAppearance ? this.appearance : (AppearanceBase)this.appearance.Clone() );

			return clone;
		}

		/// <summary>
		/// True when the held appearance, or the root of a held linked appearance, is one of the
		/// collection's appearances, so it is shared rather than the holder's own.
		/// </summary>
		private bool HoldsCollectionAppearance
		{
			get
			{
				Appearance root = this.RootAppearance;
				return null != root && null != this.collection && this.collection.IndexOf( root ) >= 0;
			}
		}

		private void SetAppearance( AppearanceBase value )
		{
			if ( null != this.appearance )
			{
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( this.appearance.Holder == this )
					this.appearance.Holder = null;
			}

			this.appearance = value;

			if ( null != value )
			{
				if ( null == value.Holder )
					value.Holder = this;

				value.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.LinkToCollection();
			}
		}

		/// <summary>
		/// A linked appearance that refers to an appearance of the collection by id gets that
		/// appearance as its root.
		/// </summary>
		private void LinkToCollection()
		{
			LinkedAppearance linked = this.appearance as LinkedAppearance;

			if ( null == linked || linked.HasRootAppearance || null == this.collection || linked.InternalID == 0 )
				return;

			Appearance root = this.collection.GetAppearanceByID( linked.InternalID );

			if ( null != root )
				linked.SetRootAppearance( root );
		}

		/// <summary>
		/// Passes a change of the appearance on unchanged, so its source is the appearance.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( propChange );
		}

		/// <summary>
		/// Stops listening to the appearance.
		/// </summary>
		protected override void OnDispose()
		{
			this.SetAppearance( null );

			base.OnDispose();
		}

		#endregion Methods
	}
}
