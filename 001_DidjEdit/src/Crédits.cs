namespace DidjEdit
{
	/// <summary>
	/// Crédits de DidjEdit.
	/// </summary>
	public class Crédits : DialogueTexte
	{
		public Crédits() : base("Crédits - Credits",
			"DidjEdit\n\nÉditeur et lecteur de rythmes de didjeridoo.\nDidgeridoo rhythm editor and player.")
		{
		}
	}
}
