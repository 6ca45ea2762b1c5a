using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Holder for a shortcut key sequence. A KeySequence of -1 with SequenceLength 0 means no
    /// shortcut is set.
    /// </summary>
    internal class ShortcutSequence
    {
        internal int KeySequence = -1;                                      // No shortcut key
        internal int SequenceLength = 0;                                    // No key is used
        internal ShortcutSequence()
        {
            // These repeat the field initializers, so a new instance always starts with no
            // shortcut.
            KeySequence = -1;                                      // No shortcut key
            SequenceLength = 0;                                    // No key is used
        }
    }
}
