/*
 * Holds the data of one Rythme record as plain fields behind get/set properties, with no
 * validation or shared state. Instances are built from separate values or as a field-by-field copy
 * of another Rythme, which either keeps its Index or replaces it.
 */
using System;
using System.Windows.Forms;

namespace DidjEdit{
	public class Rythme{
		private int _index;
		private string _nom;
		private string _texte;
		private string _son;
		private string _video;
		private string _rtf;
		private int _niveau;
		private string _commentaire;
		private int _indexWord;
		/// <summary>
		/// Leaves every string field null and every int field zero until properties are set.
		/// </summary>
		public Rythme(){}
		/// <summary>
		/// Values are stored exactly as passed, nulls included; note rtf is the last parameter
		/// here.
		/// </summary>
		public Rythme(int index, string nom, string texte, string son, string video, int niveau, string commentaire, int indexWord, string rtf){
			_index = index;
			_nom = nom;
			_texte = texte;
			_son = son;
			_video = video;
			_rtf = rtf;
			_niveau = niveau;
			_commentaire = commentaire;
			_indexWord = indexWord;
		}
		/// <summary>
		/// Copies all fields except Index, which takes the given value; a null leRythme throws
		/// NullReferenceException.
		/// </summary>
		public Rythme(int index, Rythme leRythme){
			_index = index;
			_nom = leRythme.Nom;
			_texte = leRythme.Texte;
			_son = leRythme.Son;
			_video = leRythme.Video;
			_rtf = leRythme.Rtf;
			_niveau = leRythme.Niveau;
			_commentaire = leRythme.Commentaire;
			_indexWord = leRythme.IndexWord;
		}
		/// <summary>
		/// Exact copy including Index, so the copy and source compare equal field by field.
		/// </summary>
		public Rythme(Rythme leRythme){
			_index = leRythme.Index;
			_nom = leRythme.Nom;
			_texte = leRythme.Texte;
			_son = leRythme.Son;
			_video = leRythme.Video;
			_rtf = leRythme.Rtf;
			_niveau = leRythme.Niveau;
			_commentaire = leRythme.Commentaire;
			_indexWord = leRythme.IndexWord;
		}
		public string Nom{
			get{
				return _nom;
			}
			set{
				_nom = value;
			}
		}
		public string Texte{
			get{
				return _texte;
			}
			set{
				_texte = value;
			}
		}
		public string Son{
			get{
				return _son;
			}
			set{
				_son = value;
			}
		}
		public string Video{
			get{
				return _video;
			}
			set{
				_video = value;
			}
		}
		public string Rtf{
			get{
				return _rtf;
			}
			set{
				_rtf = value;
			}
		}
		public int Niveau{
			get{
				return _niveau;
			}
			set{
				_niveau = value;
			}
		}
		public int Index{
			get{
				return _index;
			}
			set{
				_index = value;
			}
		}
		public int IndexWord{
			get{
				return _indexWord;
			}
			set{
				_indexWord = value;
			}
		}
		public string Commentaire{
			get{
				return _commentaire;
			}
			set{
				_commentaire = value;
			}
		}
	}
}
