using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the objects that belong to a control or to another sub-object. A property
	/// change is passed to the listeners of <see cref="SubObjectPropChanged"/>, which are the
	/// owners; each owner passes it on to its own listeners with the change as trigger, so a
	/// change travels up the owner chain.
	/// </summary>
	public abstract class SubObjectBase : DisposableObject
	{
		private SubObjectPropChangeEventHandler subObjectPropChanged;
		private SubObjectDisposedEventHandler subObjectDisposed;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// The value of <see cref="Tag"/>.
		/// </summary>
		protected object tagValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="SubObjectBase"/> class.
		/// </summary>
		protected SubObjectBase()
		{
		}

		#region Events

		/// <summary>
		/// Raised after a property of this object, or of one of its sub-objects, has changed.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		/// <summary>
		/// Raised when this object is disposed.
		/// </summary>
		public event SubObjectDisposedEventHandler SubObjectDisposed
		{
			add { this.subObjectDisposed += value; }
			remove { this.subObjectDisposed -= value; }
		}

		#endregion Events

		#region NotifyPropChange

		/// <summary>
		/// Notifies the listeners that a property of this object has changed.
		/// </summary>
		/// <param name="propId">The property that has changed.</param>
		protected internal void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Notifies the listeners that a property of this object has changed because of the
		/// given change of a sub-object.
		/// </summary>
		/// <param name="propId">The property that has changed.</param>
		/// <param name="trigger">The change that caused this one, or null.</param>
		protected internal void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			this.NotifyPropChange( new PropChangeInfo( this, propId, trigger ) );
		}

		/// <summary>
		/// Passes a change on to the listeners of this object unchanged, so its source stays the
		/// object that changed.
		/// </summary>
		/// <param name="propChange">The change to pass on.</param>
		protected internal void NotifyPropChange( PropChangeInfo propChange )
		{
			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;

			if ( null != handler )
				handler( propChange );
		}

		#endregion NotifyPropChange

		#region OnSubObjectPropChanged

		/// <summary>
		/// The handler that this object hooks to the <see cref="SubObjectPropChanged"/> event of
		/// its sub-objects. Created once, so the same instance unhooks it.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when a property of a sub-object that this object listens to has changed.
		/// </summary>
		/// <param name="propChange">Describes the change.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		#endregion OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Raises <see cref="SubObjectDisposed"/> and drops every listener.
		/// </summary>
		protected override void OnDispose()
		{
			SubObjectDisposedEventHandler handler = this.subObjectDisposed;

			if ( null != handler )
				handler( this );

			this.subObjectDisposed = null;
			this.subObjectPropChanged = null;

			base.OnDispose();
		}

		#endregion OnDispose

		#region Tag

		/// <summary>
		/// Gets or sets an object that holds extra data about this object.
		/// </summary>
		[DefaultValue( null )]
		[TypeConverter( typeof( StringConverter ) )]
		[Bindable( true )]
		public object Tag
		{
			get { return this.tagValue; }
			set { this.tagValue = value; }
		}

		/// <summary>
		/// Returns true when <see cref="Tag"/> holds a value that can be serialized.
		/// </summary>
		protected virtual bool ShouldSerializeTag()
		{
			return null != this.tagValue && this.tagValue.GetType().IsSerializable;
		}

		/// <summary>
		/// Clears <see cref="Tag"/>.
		/// </summary>
		protected void ResetTag()
		{
			this.Tag = null;
		}

		/// <summary>
		/// Writes <see cref="Tag"/> into the serialization info when it can be serialized.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		protected void SerializeTag( SerializationInfo info )
		{
			if ( this.ShouldSerializeTag() )
				Serialization.Utils.SerializeObjectProperty( info, "Tag", this.tagValue );
		}

		/// <summary>
		/// Reads <see cref="Tag"/> from a serialization entry written by <see cref="SerializeTag"/>.
		/// </summary>
		/// <param name="entry">The "Tag" entry.</param>
		protected void DeserializeTag( SerializationEntry entry )
		{
			this.tagValue = Serialization.Utils.DeserializeObjectProperty( entry );
		}

		#endregion Tag
	}
}
