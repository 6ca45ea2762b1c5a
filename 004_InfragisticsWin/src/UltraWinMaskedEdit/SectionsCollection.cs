/*
 * Holds the sections of a mask for one editor, read-only to outside callers, together with the
 * mask info and culture they share. Sections enter only through InternalAdd, which points each
 * back at this collection and subscribes to its change events. ClearList undoes those
 * subscriptions on dispose. Clone builds a parallel collection by asking each section for a copy
 * bound to the new owner.
 */
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A collection that represents SectionBase objects
	/// </summary>
	public class SectionsCollection : SubObjectsCollectionBase
	{
		private EditorWithMask		oMaskedEdit					= null;
		private MaskInfo	oMaskInfo					= null;
		private System.Globalization.CultureInfo	cultureInfo			= null;

		internal SectionsCollection( EditorWithMask maskedEdit )
		{
			this.oMaskedEdit = maskedEdit;
		}

		/// <summary>
		/// May replace the editor given to the constructor; MaskInfo stays null until this is
		/// called.
		/// </summary>
		internal void SetOwner( EditorWithMask maskedEdit, MaskInfo maskInfo )
		{
			this.oMaskedEdit = maskedEdit;
			this.oMaskInfo = maskInfo;
		}

		internal void SetCultureInfo( System.Globalization.CultureInfo cultureInfo )
		{
			this.cultureInfo = cultureInfo;

		}
		
		internal System.Globalization.CultureInfo	CultureInfo
		{
			get{ return this.cultureInfo;}
		}

		internal EditorWithMask MaskedEdit
		{
			get
			{
				return this.oMaskedEdit;
			}
		}

		internal MaskInfo MaskInfo
		{
			get
			{
				return this.oMaskInfo;
			}
		}

		protected override int InitialCapacity 
		{ 
			get 
			{ 
				return 5; 
			}
		}
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Besides storing the section, ties it back to this collection and relays its property
		/// changes; ClearList detaches the same handler.
		/// </summary>
		internal void InternalAdd( SectionBase sectionBase )
		{
			base.InternalAdd( sectionBase );
			sectionBase.SetSectionsCollectionInternal( this );
			sectionBase.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Returns the section at the specified index.
		/// </summary>
		public SectionBase this[  int index ]
		{
			get { return (SectionBase)this.GetItem( index ); }
		}

		/// <summary>
		/// Overridden. Receives notification of a sub-object's property change.
		/// </summary>
		/// <param name="info">Describes the change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			// Only changes raised by sections are forwarded, re-tagged as a Section change with
			// the original info nested inside.
			if ( info.Source is SectionBase )
			{
				this.NotifyPropChange( PropertyIds.Section, info );
			}
		}

		private void ClearList()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				this[ i ].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.InternalClear();
		}

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.ClearList();
			base.OnDispose ();
		}

		/// <summary>
		/// The copy shares editor and culture but takes the given MaskInfo; CreateCopy sets each
		/// copy's owner, and InternalAdd sets it again and subscribes to it.
		/// </summary>
		internal SectionsCollection Clone( MaskInfo maskInfo )
		{
			SectionsCollection	clonedCollection = new SectionsCollection( this.oMaskedEdit );
			clonedCollection.SetOwner( this.MaskedEdit, maskInfo );
			clonedCollection.cultureInfo = this.cultureInfo;

			for ( int i = 0; i < this.Count; i++ )
			{
				SectionBase sectionCopy = this[ i ].CreateCopy( clonedCollection );
				clonedCollection.InternalAdd( sectionCopy );
			}

			return clonedCollection;
		}
	}
}
