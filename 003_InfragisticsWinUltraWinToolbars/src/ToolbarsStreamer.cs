/*
 * Carries the serializable settings of an UltraToolbarsManager. Serializing goes through
 * GetObjectData, which passes the SerializationInfo and context to the manager's
 * SerializationHelper. Deserializing goes through the private constructor, which resets each
 * settings field to its default and then copies in each entry whose name it recognises. Name
 * lookup uses a name-to-index table cached in SerializationTables and built on the first load.
 * Missing entries keep their defaults, and entries with unknown names are skipped.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Streams UltraToolbarsManager
	/// </summary>
	/// <remarks>
	/// <p class="note">
	/// This object assists with the serialization and deserialization of an <see cref="UltraToolbarsManager"/> object. Other than possibly the <see cref="UltraToolbarsManager.ResetCustomizations"/> method, it is the only object that is of usefulness when a <b>System.Runtime.Serialization.SerializationException</b> is thrown, meaning an error occurred during serializing or deserializing the UltraToolbarsManager.
	/// </p>
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable()]
	public sealed class UltraToolbarsStreamer : ISerializable
	{
		#region Constructor
		/// <summary>
		/// Used for saving. This constructor records only the manager, because GetObjectData reads
		/// everything from the manager.
		/// </summary>
		internal UltraToolbarsStreamer( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}
		#endregion //Constructor

		#region Private Vars

		/// <summary>
		/// Set only by the internal constructor. An instance built by deserialization has it null,
		/// so serializing that instance again writes nothing.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;
		/// <summary>
		/// Reference-typed settings default to null, which is what remains when the stream has no
		/// entry for them.
		/// </summary>
		internal AppearanceHolder appearance = null;
		internal AppearancesCollection appearances = null;
		internal bool alwaysShowFullMenus = false;
		internal int floatingToolbarFadeDelay = 0;
		internal System.Drawing.Color imageTransparentColor = System.Drawing.Color.Transparent;
		internal bool lockToolbars = false;
		internal bool mdiMergeable = true;
		internal MenuAnimationStyle menuAnimationStyle = MenuAnimationStyle.None;
		internal MenuSettings menuSettings = null;
		internal MergedToolsCollection mergedTools = null;
		internal OptionSetsCollection optionSets = null;
		internal bool showFontNamesInFont = true;
		/// <summary>
		/// Stays 5000 unless the stream carries a ShowFullMenusDelay entry.
		/// </summary>
		internal int showFullMenusDelay = 5000;
		internal DefaultableBoolean showMenuShadows = DefaultableBoolean.Default;
		internal bool showQuickCustomizeButton = true;
		internal bool showShortcutsInToolTips = false;
		internal bool showToolTips = true;
		/// <summary>
		/// OfficeXP remains in place when no Style entry is read.
		/// </summary>
		internal ToolbarStyle style = ToolbarStyle.OfficeXP;
		internal ToolbarsCollection toolbars = null;
		internal RootToolsCollection  tools = null;
		internal bool useLargeImagesOnMenu = false;
		internal bool useLargeImagesOnToolbar = false;

		#endregion //Private Vars



		#region Streaming Code

		/// <summary>
		/// Called with the stored entries when the streamer is deserialized. The order of entries
		/// in info does not matter, because each entry is dispatched by its name.
		/// </summary>
		private UltraToolbarsStreamer( SerializationInfo info,StreamingContext context ) 
		{
			#region LoadHashtable
			// The table lives in a static field, so the first deserialization builds it and every
			// later one reuses it.
			if(SerializationTables.propertyIndexes == null)
			{
				// Holds 22 names, each mapped to the case number used in the switch below.
				// Capacity 46 and load factor 0.5 are passed to Hashtable.
				System.Collections.Hashtable hash_row = new System.Collections.Hashtable(46, 0.5f);
				// Each index here must match its case label in the load loop. Renumbering only one
				// side sends an entry into the wrong field.
				hash_row.Add("Appearance", 0);
				hash_row.Add("Appearances", 1);
				hash_row.Add("AlwaysShowFullMenus", 2);
				hash_row.Add("FloatingToolbarFadeDelay", 3);
				hash_row.Add("ImageTransparentColor", 4);
				hash_row.Add("LockToolbars", 5);
				hash_row.Add("MdiMergeable", 6);
				hash_row.Add("MenuAnimationStyle", 7);
				hash_row.Add("MenuSettings", 8);
				hash_row.Add("MergedTools", 9);
				hash_row.Add("OptionSets", 10);
				hash_row.Add("ShowFontNamesInFont", 11);
				hash_row.Add("ShowFullMenusDelay", 12);
				hash_row.Add("ShowMenuShadows", 13);
				hash_row.Add("ShowQuickCustomizeButton", 14);
				hash_row.Add("ShowShortcutsInToolTips", 15);
				hash_row.Add("ShowToolTips", 16);
				hash_row.Add("Style", 17);
				hash_row.Add("Toolbars", 18);
				hash_row.Add("Tools", 19);
				hash_row.Add("UseLargeImagesOnMenu", 20);
				hash_row.Add("UseLargeImagesOnToolbar", 21);
				// The table is published only after all 22 names are in, so the static field never
				// points at a partly filled table.
				SerializationTables.propertyIndexes = hash_row;
			}
			#endregion LoadHashtable

			#region Init
			// Repeats the field initializer defaults explicitly. The loop below then overwrites
			// only the fields whose entries are present.
			this.toolbarsManager = null;
			this.appearance = null;
			this.appearances = null;
			this.alwaysShowFullMenus = false;
			this.floatingToolbarFadeDelay = 0;
			this.imageTransparentColor = System.Drawing.Color.Transparent;
			this.lockToolbars = false;
			this.mdiMergeable = true;
			this.menuAnimationStyle = MenuAnimationStyle.None;
			this.menuSettings = null;
			this.mergedTools = null;
			this.optionSets = null;
			this.showFontNamesInFont = true;
			this.showFullMenusDelay = 5000;
			this.showMenuShadows = DefaultableBoolean.Default;
			this.showQuickCustomizeButton = true;
			this.showShortcutsInToolTips = false;
			this.showToolTips = true;
			this.style = ToolbarStyle.OfficeXP;
			this.toolbars = null;
			this.tools = null;
			this.useLargeImagesOnMenu = false;
			this.useLargeImagesOnToolbar = false;
			#endregion Init

			#region _SerializationLoadLoop
			// Visits each entry in the SerializationInfo once.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			
			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;
				string name = entry.Name;

				// The Hashtable indexer returns null for a name not in the table, which maps to
				// -1. No case matches -1, so such entries are skipped without error. Example: an
				// entry named Tools looks up 19 and lands in the RootToolsCollection case.
				switch (SerializationTables.propertyIndexes[name] != null ? (int)SerializationTables.propertyIndexes[name] : -1)
				{
					case 0:     //Appearance
						// Reference-typed properties pass null as the third argument of
						// DeserializeProperty. Value-typed ones pass the field's current default.
						this.appearance = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						continue;
					case 1:     //Appearances
						this.appearances = (AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), null );
						continue;
					case 2:     //AlwaysShowFullMenus
						// The returned object is unboxed to bool, so a value of another type
						// throws at this cast.
						this.alwaysShowFullMenus = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.alwaysShowFullMenus );
						continue;
					case 3:     //FloatingToolbarFadeDelay
						this.floatingToolbarFadeDelay = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.floatingToolbarFadeDelay );
						continue;
					case 4:     //ImageTransparentColor
						this.imageTransparentColor = (System.Drawing.Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( System.Drawing.Color ), this.imageTransparentColor );
						continue;
					case 5:     //LockToolbars
						this.lockToolbars = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.lockToolbars );
						continue;
					case 6:     //MdiMergeable
						this.mdiMergeable = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.mdiMergeable );
						continue;
					case 7:     //MenuAnimationStyle
						this.menuAnimationStyle = (MenuAnimationStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( MenuAnimationStyle ), this.menuAnimationStyle );
						continue;
					case 8:     //MenuSettings
						this.menuSettings = (MenuSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( MenuSettings ), null );
						continue;
					case 9:     //MergedTools
						this.mergedTools = (MergedToolsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( MergedToolsCollection ), null );
						continue;
					case 10:     //OptionSets
						this.optionSets = (OptionSetsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( OptionSetsCollection ), null );
						continue;
					case 11:     //ShowFontNamesInFont
						this.showFontNamesInFont = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.showFontNamesInFont );
						continue;
					case 12:     //ShowFullMenusDelay
						this.showFullMenusDelay = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.showFullMenusDelay );
						continue;
					case 13:     //ShowMenuShadows
						this.showMenuShadows = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showMenuShadows );
						continue;
					case 14:     //ShowQuickCustomizeButton
						this.showQuickCustomizeButton = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.showQuickCustomizeButton );
						continue;
					case 15:     //ShowShortcutsInToolTips
						this.showShortcutsInToolTips = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.showShortcutsInToolTips );
						continue;
					case 16:     //ShowToolTips
						this.showToolTips = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.showToolTips );
						continue;
					case 17:     //Style
						this.style = (ToolbarStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ToolbarStyle ), this.style );
						continue;
					case 18:     //Toolbars
						// Toolbars and Tools arrive as whole collections and replace their null
						// defaults.
						this.toolbars = (ToolbarsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ToolbarsCollection ), null );
						continue;
					case 19:     //Tools
						this.tools = (RootToolsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( RootToolsCollection ), null );
						continue;
					case 20:     //UseLargeImagesOnMenu
						this.useLargeImagesOnMenu = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.useLargeImagesOnMenu );
						continue;
					case 21:     //UseLargeImagesOnToolbar
						this.useLargeImagesOnToolbar = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.useLargeImagesOnToolbar );
						continue;
				}
			}
			#endregion _SerializationLoadLoop
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an ISerializable
		/// reference, which is how serialization formatters call it.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// An instance with no manager, such as one made by the deserializing constructor, adds
			// no entries to info.
			if ( null == this.toolbarsManager )
				return;

			// The manager writes its own entries. For them to be read back, their names must be
			// ones the load loop above recognises.
			this.toolbarsManager.SerializationHelper(info, context);
		}
		#endregion // Streaming Code
	}
}

/// <summary>
/// Static caches shared by every load in the process. The class is declared outside the namespace,
/// so it sits in the global namespace.
/// </summary>
internal class SerializationTables
{
    internal static System.Collections.Hashtable appearanceCache;
    internal static System.Collections.Hashtable colorCache;
    internal static System.Collections.Hashtable sizeCache;
    internal static System.Collections.Hashtable styleCache;
    internal static System.Collections.Hashtable enumCache;
    /// <summary>
    /// Maps each serialized property name to its case number in UltraToolbarsStreamer's load loop.
    /// It is null until the first deserialization.
    /// </summary>
    internal static System.Collections.Hashtable propertyIndexes;
}
