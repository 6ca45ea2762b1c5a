namespace DidjEdit
{
	/// <summary>
	/// Shown after a language choice: the new language is used from the next start.
	/// </summary>
	public class LangueRedemarrage : DialogueTexte
	{
		public LangueRedemarrage() : base("DidjEdit",
			"La nouvelle langue sera prise en compte au prochain démarrage de DidjEdit.\n\n" +
			"The new language will be used the next time DidjEdit starts.")
		{
		}
	}
}
