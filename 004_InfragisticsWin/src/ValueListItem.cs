using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// An item of a <see cref="ValueList"/>: a data value and the text that is displayed for it.
	/// </summary>
	public class ValueListItem : SubObjectBase
	{
		#region Private Members

		private object dataValue = null;
		private string displayText = null;
		private AppearanceHolder appearanceHolder = null;
		private ValueList valueList = null;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates an item whose text is the data value's text.
		/// </summary>
		public ValueListItem( object dataValue ) : this( dataValue, null )
		{
		}

		/// <summary>
		/// Creates an item with a data value and a display text.
		/// </summary>
		public ValueListItem( object dataValue, string displayText )
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the data value of the item.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[TypeConverter(typeof(StringConverter))]
		public object DataValue
		{
			get { return this.dataValue; }
			set
			{
				if ( object.Equals( this.dataValue, value ) )
					return;

				this.dataValue = value;
				this.NotifyPropChange( ValueListPropIds.DataValue );
			}
		}

		/// <summary>
		/// Gets or sets the text displayed for the item; null shows the data value.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		public string DisplayText
		{
			get { return this.displayText; }
			set
			{
				if ( this.displayText == value )
					return;

				this.displayText = value;
				this.NotifyPropChange( ValueListPropIds.DisplayText );
			}
		}

		/// <summary>
		/// Returns the text that is displayed: the DisplayText, or else the data value formatted with the
		/// FormatString and FormatProvider of the value list.
		/// </summary>
		[Browsable(false)]
		public string DisplayString
		{
			get
			{
				if ( null != this.displayText )
					return this.displayText;

				if ( null == this.dataValue || this.dataValue is DBNull )
					return string.Empty;

				IFormattable formattable = this.dataValue as IFormattable;

				if ( null != formattable && null != this.valueList &&
					( null != this.valueList.FormatString || null != this.valueList.FormatProvider ) )
					return formattable.ToString( this.valueList.FormatString, this.valueList.FormatProvider );

				return this.dataValue.ToString();
			}
		}

		/// <summary>
		/// Gets or sets the appearance of the item.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.InitAppearanceCollection();
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.InitAppearanceCollection();
					}

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( ValueListPropIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been set on the item.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns the value list that holds the item.
		/// </summary>
		[Browsable(false)]
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns the displayed text.
		/// </summary>
		public override string ToString()
		{
			return this.DisplayString;
		}

		internal void InitValueList( ValueList valueList )
		{
			this.valueList = valueList;
			this.InitAppearanceCollection();
		}

		internal void InitAppearanceCollection()
		{
			if ( null != this.appearanceHolder && null != this.valueList && null != this.valueList.Appearances )
				this.appearanceHolder.Collection = this.valueList.Appearances;
		}

		internal ValueListItem Clone()
		{
			ValueListItem clone = new ValueListItem( this.dataValue, this.displayText );

			if ( this.HasAppearance )
			{
				clone.appearanceHolder = this.appearanceHolder.Clone();
				clone.appearanceHolder.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
			}

			clone.Tag = this.Tag;

			return clone;
		}

		/// <summary>
		/// Passes a change of the appearance up to the collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( ValueListPropIds.Appearance, propChange );
		}

		/// <summary>
		/// Releases the appearance.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion // Methods
	}
}
