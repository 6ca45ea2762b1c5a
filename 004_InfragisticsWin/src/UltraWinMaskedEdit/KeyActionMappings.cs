#region Using directives

using System;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region KeyActionMapping Class

	/// <summary>
	/// Maps a key, in the given editor states and with the given special keys, to a <see cref="MaskedEditAction"/>.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Creates a mapping.
		/// </summary>
		/// <param name="keyCode">The key.</param>
		/// <param name="actionCode">The action performed.</param>
		/// <param name="stateDisallowed">States in which the mapping does not apply.</param>
		/// <param name="stateRequired">States that must all be set for the mapping to apply.</param>
		/// <param name="specialKeysDisallowed">Special keys that must not be down.</param>
		/// <param name="specialKeysRequired">Special keys that must be down.</param>
		public KeyActionMapping( Keys keyCode, MaskedEditAction actionCode, MaskedEditState stateDisallowed, MaskedEditState stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}
	}

	#endregion

	#region KeyActionMappings Class

	/// <summary>
	/// The key mappings of an <see cref="EditorWithMask"/>.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		/// <summary>
		/// Creates the collection; it loads the default mappings when first used.
		/// </summary>
		public KeyActionMappings() : base( 24 )
		{
		}

		/// <summary>
		/// Loads the default mappings of the editing keys.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			const MaskedEditState none = (MaskedEditState)0;
			const SpecialKeys noKeys = SpecialKeys.None;

			KeyActionMapping[] mappings = new KeyActionMapping[]
			{
				// Key			Action									Disallowed state						Required state	Disallowed special keys				Required special keys
				new KeyActionMapping( Keys.Right,	MaskedEditAction.NextCharacter,		none,									none,	SpecialKeys.AltCtrl,				noKeys ),
				new KeyActionMapping( Keys.Left,	MaskedEditAction.PrevCharacter,		none,									none,	SpecialKeys.AltCtrl,				noKeys ),
				new KeyActionMapping( Keys.Right,	MaskedEditAction.NextSection,		none,									none,	SpecialKeys.Alt,					SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Left,	MaskedEditAction.PrevSection,		none,									none,	SpecialKeys.Alt,					SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Home,	MaskedEditAction.FirstCharacter,	none,									none,	SpecialKeys.Alt,					noKeys ),
				new KeyActionMapping( Keys.End,		MaskedEditAction.AfterLastCharacter,none,									none,	SpecialKeys.Alt,					noKeys ),
				new KeyActionMapping( Keys.Delete,	MaskedEditAction.Delete,			none,									none,	SpecialKeys.AltShift,				noKeys ),
				new KeyActionMapping( Keys.Delete,	MaskedEditAction.Cut,				none,									none,	SpecialKeys.Alt,					SpecialKeys.Shift ),
				new KeyActionMapping( Keys.Back,	MaskedEditAction.Backspace,			none,									none,	SpecialKeys.Alt,					noKeys ),
				new KeyActionMapping( Keys.Insert,	MaskedEditAction.ToggleInsertionMode,none,								none,	SpecialKeys.All,					noKeys ),
				new KeyActionMapping( Keys.Insert,	MaskedEditAction.Paste,				none,									none,	SpecialKeys.AltCtrl,				SpecialKeys.Shift ),
				new KeyActionMapping( Keys.Insert,	MaskedEditAction.Copy,				none,									none,	SpecialKeys.AltShift,				SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.C,		MaskedEditAction.Copy,				none,									none,	SpecialKeys.Alt,					SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.X,		MaskedEditAction.Cut,				none,									none,	SpecialKeys.Alt,					SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.V,		MaskedEditAction.Paste,				none,									none,	SpecialKeys.Alt,					SpecialKeys.Ctrl ),
				new KeyActionMapping( Keys.Up,		MaskedEditAction.UpKeyAction,		none,									none,	SpecialKeys.Alt,					noKeys ),
				new KeyActionMapping( Keys.Down,	MaskedEditAction.DownKeyAction,		none,									none,	SpecialKeys.Alt,					noKeys ),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.NextSection,		MaskedEditState.LastEditSection,		none,	SpecialKeys.All,					noKeys ),
				new KeyActionMapping( Keys.Tab,		MaskedEditAction.PrevSection,		MaskedEditState.FirstEditSection,		none,	SpecialKeys.AltCtrl,				SpecialKeys.Shift ),
			};

			for ( int i = 0; i < mappings.Length; i++ )
				this.Add( mappings[i] );
		}
	}

	#endregion
}
