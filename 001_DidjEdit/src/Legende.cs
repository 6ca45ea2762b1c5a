namespace DidjEdit
{
	/// <summary>
	/// Légende des niveaux de difficulté montrés dans la liste des rythmes.
	/// </summary>
	public class Legende : DialogueTexte
	{
		public Legende() : base("Légende - Legend", TexteNiveaux())
		{
		}

		private static string TexteNiveaux()
		{
			Util utilitaire = new Util();
			string texte = "Niveau - Level\n";
			for (int niv = 1; niv <= 5; niv++)
				texte += "\n" + niv + " : " + utilitaire.Niveau(niv);
			return texte + "\n0 : " + utilitaire.Niveau(0);
		}
	}
}
