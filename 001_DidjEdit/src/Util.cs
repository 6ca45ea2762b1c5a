using System;
using OrganicBit.Zip;
using System.IO;
using System.Windows.Forms;

namespace DidjEdit
{

	public class Util
	{
		#region Constructeur

		public Util()
		{

        }
		#endregion

        #region Méthodes publiques

		#region Conversions

		/// <summary>
		/// Convertit une durée en secondes en une chaîne mm:ss.
		/// </summary>
		public string secondeToString(double nbSec) 
		{
			// Pour la conversion, je trasforme en entier mon double
			int sec = Convert.ToInt32(nbSec);
			// Je calcul le nb de minutes
			int min = sec/60;
			string dureeMorceau = ""; //string pour renvoyer le formattage de la durée X:Y secondes
			string zero = ""; //on ajoute le 0 si minutes ou secondes est inférieur à 10
			string zeroMinute = ""; // 0 pour les minutes si minutes inférieure à 10
			if(sec<10)      { zero = "0"; } else { zero = ""; }
			if (min==0) 
			{
				// Under a minute, sec is already below 60, so 7 seconds gives "00:07".
				dureeMorceau ="00"+":" + zero + sec.ToString();
			}
			else 
			{
				// Only here are the seconds taken modulo 60, giving 125 seconds as "02:05"; past
				// 99 minutes the minutes field grows past two digits.
				int secondes = sec%60;
				if(secondes<10) { zero = "0"; }  else { zero = ""; }
				if(min<10) 		{ zeroMinute="0";} else { zeroMinute="";}
				dureeMorceau = zeroMinute + min.ToString() + ":" + zero + secondes.ToString();
			}
			return dureeMorceau;
		}

		/// <summary>
		/// Convertit le niveau d'un morceau (en chiffre) en une string.
		/// </summary>
		public string Niveau (int niv) 
		{
			string niveau = "";
			switch (niv)
			{
				case 1:
					niveau = "Très Facile";
					break;
				case 2:
					niveau = "Facile";
					break;
				case 3:
					niveau = "Moyen";
					break;
				case 4:
					niveau = "Difficile";
                    break;
				case 5:
					niveau = "Dur dur !";
                    break;
                default:
                    niveau = "???";
                    break;

            }
			return niveau;
		}
        #endregion

        /// <summary>
        /// Calcul le volume proportionnel au volume de réglage du son
        /// </summary>
        /// <returns>
        /// le volume
        /// </returns>
        public int CalculVolumeSon (int val) 
		{
			// Linear mapping where each step adds 200: a setting of 20 gives 0, 10 gives -2000,
			// and values below 20 go negative.
			return 200*val-4000;
		}
        
        // ZIP
        public void AddZip(string zipFileName, string[] entryPatterns, string repertoire)
        {
            // The ".rdata" suffix that the import dialogs filter on is always appended to the
            // name's last part, so the archive lands in repertoire, which must end with a separator.
            zipFileName = Path.GetFileName(zipFileName) + ".rdata";
            ZipWriter zipWriter = new ZipWriter(repertoire + zipFileName);

            byte[] content = new byte[4096];
            int count;

            bool fileExists = false;
            for (int i = 0; i < entryPatterns.Length; i++)
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(entryPatterns[i]);
                    // A path that is invalid or throws counts as missing, and such entries are
                    // skipped silently.
                    fileExists = fileInfo.Exists;
                } 
                catch (Exception)
                {
                    fileExists = false;
                }
                if (fileExists == true)
                {
                    // Entries keep the full given path as their name, and that same name is
                    // reopened for reading.
                    ZipEntry zipEntry = new ZipEntry(entryPatterns[i]);
                    zipEntry.ModifiedTime =  File.GetLastWriteTime(entryPatterns[i]);
                    zipEntry.Comment = "Didgeridoo Rythm";
                    zipWriter.AddEntry(zipEntry);

                    Stream inputStream = File.OpenRead(zipEntry.Name);
                    while ((count = inputStream.Read(content, 0,
                        content.Length)) > 0)
                    {
                        zipWriter.Write(content, 0, count);
                    }
                    inputStream.Close();
                }
            }
            
            zipWriter.Close();
        }
        public string ExtractZip(string zipFileName, string rep_rythme, string rep_son, string rep_video, string rep_rtf)
        {
            string repertoireRythme = "";
            ZipReader zipReader = new ZipReader(zipFileName);
            byte[] content = new byte[4096];
            while (zipReader.MoveNext())
            {
                int count;
                ZipEntry zipEntry = zipReader.Current;
                if (zipEntry.IsDirectory)
                {
                    // Directories are created only when they resolve under the current directory.
                    if (ResteDansRepertoireCourant(zipEntry.Name))
                    {
                        Directory.CreateDirectory(zipEntry.Name);
                    }
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(zipEntry.Name);
                    string repertoire = "";
                    // The extension is matched case-sensitively, and any other type keeps an empty
                    // folder, so it is written relative to the current directory.
                    switch (fileInfo.Extension)
						{
						case ".mp3":
						repertoire = rep_son;
						break;
						case ".avi":
						repertoire = rep_video;
						break;
						case ".mpg":
						repertoire = rep_video;
						break;
						case ".mpeg":
						repertoire = rep_video;
						break;
						case ".rtf":
						repertoire = rep_rtf;
						break;
						case ".xml":
						repertoire = rep_rythme;
						// When several .xml entries exist, the last one read is the path returned.
						repertoireRythme = repertoire + fileInfo.Name;
						break;

					}
						string fileName = repertoire + fileInfo.Name;
                    Stream outputStream = null;
                    // Si le fichier est utilisé, on affiche un message
                    try
                    {
                        // FileMode.Create overwrites any existing file; a locked file shows a
                        // message and extraction moves on to the next entry.
                        outputStream = File.Open(fileName, FileMode.Create);
                        while ((count = zipReader.Read(content, 0,
                            content.Length)) > 0)
                        {
                            outputStream.Write(content, 0, count);
                        }
                        outputStream.Close();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Extraction Error : File " + fileName + " used", "PlayDidj", MessageBoxButtons.OK);
                    }
                }
            }
            zipReader.Close();
            // on retourne le rep du fichier xml
            return repertoireRythme;
        }
        // vérifie qu'un nom d'entrée reste sous le répertoire courant
        private static bool ResteDansRepertoireCourant(string nom)
        {
            try
            {
                string baseDir = Path.GetFullPath(Directory.GetCurrentDirectory());
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDir += Path.DirectorySeparatorChar;
                }
                // A trailing separator is added to both paths so that a sibling folder sharing the
                // prefix does not match, and the comparison ignores case.
                string cible = Path.GetFullPath(Path.Combine(baseDir, nom));
                if (!cible.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    cible += Path.DirectorySeparatorChar;
                }
                return cible.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Names that cannot be resolved are treated as outside the directory.
                return false;
            }
        }

        // fonction pour bpm en ms
        public int BpmToMs (int valBpm)
        {
            // Beat length in milliseconds, truncated: 120 bpm gives 500, 90 bpm gives 666; zero
            // bpm throws.
            return 60000/valBpm;
        }

        # endregion
    }

}
