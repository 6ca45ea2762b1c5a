using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using QuartzTypeLib;

namespace DidjEdit
{
	public partial class DEForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds toolbars, menus and controls; most layout and text comes from localized
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DEForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenuBar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuRythme = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuRythme");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuSon = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuSon");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuVideo = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuVideo");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuLangue = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuLangue");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuAide = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuAide");

            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("toolBar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonBoutonEditer = new Infragistics.Win.UltraWinToolbars.ButtonTool("Editer");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonNouveau = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nouveau");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSupprimer = new Infragistics.Win.UltraWinToolbars.ButtonTool("Supprimer");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("toolBarSon");
            Infragistics.Win.UltraWinToolbars.LabelTool LabelSon = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelSon");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonMoins");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPlay");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPlayContinu");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPause");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPlus");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonRecord = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonRecord");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("toolBarVideo");
            Infragistics.Win.UltraWinToolbars.LabelTool LabelVideo = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelVideo");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoMoins");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPlay");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPlayContinu");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPause");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPlus");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoPleinEcran = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPleinEcran");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar5 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("toolBarMetronome");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMetronomeStart = new Infragistics.Win.UltraWinToolbars.ButtonTool("MetronomeStart");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMetronomeStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("MetronomeStop");
            Infragistics.Win.UltraWinToolbars.TextBoxTool boutonMetronomeTempo = new Infragistics.Win.UltraWinToolbars.TextBoxTool("MetronomeTempo");
            Infragistics.Win.UltraWinToolbars.ButtonTool voyantMetronomeTB = new Infragistics.Win.UltraWinToolbars.ButtonTool("VoyantMetronomeTB");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolMenuRythme = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuRythme");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeEditer = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeEditer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeNouveau = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeNouveau");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeSupprimer = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeSupprimer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeImport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeImportComplet = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeImportComplet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeExportComplet = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeExportComplet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuRythmeMiseAZero = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeMiseAZero");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuEditer = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeEditer");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuNouveau = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeNouveau");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSupprimer = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeSupprimer");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeImport");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeExport");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
           
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolSon = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuSon");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuSonPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPlay");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuSonPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPlayContinu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuSonStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuSonPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPause");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuSonPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPlus");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuSonMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonMoins");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuSonRecord = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonRecord");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSonPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPlay");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSonStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonStop");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSonPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPause");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSonPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPlus");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSonMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonMoins");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();

            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolVideo = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuVideo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuVideoPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPlay");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuVideoPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPlayContinu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuVideoStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoStop");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuVideoPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPause");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuVideoPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPlus");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuVideoMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoMoins");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuVideoPleinEcran = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPleinEcran");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuVideoPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPlay");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuVideoStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoStop");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuVideoPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPause");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuVideoPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPlus");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuVideoMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoMoins");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuVideoPleinEcran = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPleinEcran");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolLangue = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuLangue");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuLangueFrancais = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_francais");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuLangueAnglais = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_anglais");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuLangueEspagnol = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_espagnol");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuLangueItalien = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_italien");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuLangueAllemand = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_allemand");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuLaguePortugais = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_portugais");

            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuLangueFrancais = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_francais");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuLangueAnglais = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_anglais");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuLangueEspagnol = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_espagnol");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuLangueItalien = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_italien");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuLangueAllemand = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_allemand");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuLaguePortugais = new Infragistics.Win.UltraWinToolbars.ButtonTool("langue_portugais");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolAide = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuAide");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuAideLegende = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideLegende");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuAideCredits = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideCredits");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuAideAide = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideAide");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMenuAideSite = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideSite");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuAideLegende = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideLegende");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuAideCredits = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideCredits");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuAideAide = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideAide");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();

            Infragistics.Win.UltraWinToolbars.ButtonTool boutonEditMenuEditer = new Infragistics.Win.UltraWinToolbars.ButtonTool("Editer");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonEditMenuNouveau = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nouveau");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonEditMenuSupprimer = new Infragistics.Win.UltraWinToolbars.ButtonTool("Supprimer");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonEditMenuImport = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonEditMenuExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();

            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMenuMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonMoins");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMenuPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPlay");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMenuPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPause");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMenuStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonStop");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMenuPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPlus");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();

            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMenuMoins = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoMoins");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMenuPlay = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPlay");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMenuPause = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPause");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMenuStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoStop");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMenuPlus = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPlus");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMenuPleinEcran = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPleinEcran");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();

            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMetronomeMenuStart = new Infragistics.Win.UltraWinToolbars.ButtonTool("MetronomeStart");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMetronomeMenuStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("MetronomeStop");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool boutonMetronomeMenuTempo = new Infragistics.Win.UltraWinToolbars.TextBoxTool("MetronomeTempo");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMetronomeMenuVoyant = new Infragistics.Win.UltraWinToolbars.ButtonTool("VoyantMetronomeTB");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();

            Infragistics.Win.UltraWinToolbars.LabelTool labelSonMenu = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelSon");
            Infragistics.Win.UltraWinToolbars.LabelTool labelVideoMenu = new Infragistics.Win.UltraWinToolbars.LabelTool("LabelVideo");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMenuRecord = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonRecord");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSonRecord = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonRecord");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuSonPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuSonPlayContinu");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonSonMenuPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("SonPlayContinu");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuVideoPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuVideoPlayContinu");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonVideoMenuPlayContinu = new Infragistics.Win.UltraWinToolbars.ButtonTool("VideoPlayContinu");
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuRythmeImportComplet = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeImportComplet");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuRythmeExportComplet = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeExportComplet");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuRythmeMiseAZero = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuRythmeMiseAZero");
            Infragistics.Win.UltraWinToolbars.ButtonTool boutonMenuAideSite = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuAideSite");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            this.rythmeDS = new System.Data.DataSet();
            this.lab_commentaire = new System.Windows.Forms.Label();
            this.videoPanel = new System.Windows.Forms.Panel();
            this.DEForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.richTextBoxCentre = new System.Windows.Forms.RichTextBox();
            this.RythmeLV = new System.Windows.Forms.ListView();
            this.index = new System.Windows.Forms.ColumnHeader();
            this.nom = new System.Windows.Forms.ColumnHeader();
            this.niveau = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.barreDeStatuts = new System.Windows.Forms.StatusBar();
            this.statusBarPanelNom = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelNiveau = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelDureeAudio = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelDureeVideo = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelAudioPasse = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelVideoPasse = new System.Windows.Forms.StatusBarPanel();
            this.tb_volume = new System.Windows.Forms.TrackBar();
            this.imageListBarreMenu = new System.Windows.Forms.ImageList(this.components);
            this.timerSon = new System.Windows.Forms.Timer(this.components);
            this.timerVideo = new System.Windows.Forms.Timer(this.components);
            this.imageListConfig = new System.Windows.Forms.ImageList(this.components);
            this.infoBulle = new System.Windows.Forms.ToolTip(this.components);
            this._DEForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DEForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DEForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DEForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fichierConfigDS = new System.Data.DataSet();
            this.openFileDialogImport = new System.Windows.Forms.OpenFileDialog();
            this.timerMetronome = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.rythmeDS)).BeginInit();
            this.DEForm_Fill_Panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNiveau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDureeAudio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDureeVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelAudioPasse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVideoPasse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fichierConfigDS)).BeginInit();
            this.SuspendLayout();
            // 
            // rythmeDS
            // 
            this.rythmeDS.DataSetName = "rythmeDS";
            this.rythmeDS.Locale = new System.Globalization.CultureInfo("fr-FR");
            // 
            // lab_commentaire
            // 
            this.lab_commentaire.AccessibleDescription = ((string)(resources.GetObject("lab_commentaire.AccessibleDescription")));
            this.lab_commentaire.AccessibleName = ((string)(resources.GetObject("lab_commentaire.AccessibleName")));
            this.lab_commentaire.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lab_commentaire.Anchor")));
            this.lab_commentaire.AutoSize = ((bool)(resources.GetObject("lab_commentaire.AutoSize")));
            this.lab_commentaire.BackColor = System.Drawing.Color.LightSkyBlue;
            this.lab_commentaire.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lab_commentaire.Dock")));
            this.lab_commentaire.Enabled = ((bool)(resources.GetObject("lab_commentaire.Enabled")));
            this.lab_commentaire.Font = ((System.Drawing.Font)(resources.GetObject("lab_commentaire.Font")));
            this.lab_commentaire.Image = ((System.Drawing.Image)(resources.GetObject("lab_commentaire.Image")));
            this.lab_commentaire.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lab_commentaire.ImageAlign")));
            this.lab_commentaire.ImageIndex = ((int)(resources.GetObject("lab_commentaire.ImageIndex")));
            this.lab_commentaire.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lab_commentaire.ImeMode")));
            this.lab_commentaire.Location = ((System.Drawing.Point)(resources.GetObject("lab_commentaire.Location")));
            this.lab_commentaire.Name = "lab_commentaire";
            this.lab_commentaire.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lab_commentaire.RightToLeft")));
            this.lab_commentaire.Size = ((System.Drawing.Size)(resources.GetObject("lab_commentaire.Size")));
            this.lab_commentaire.TabIndex = ((int)(resources.GetObject("lab_commentaire.TabIndex")));
            this.lab_commentaire.Text = resources.GetString("lab_commentaire.Text");
            this.lab_commentaire.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lab_commentaire.TextAlign")));
            this.infoBulle.SetToolTip(this.lab_commentaire, resources.GetString("lab_commentaire.ToolTip"));
            this.lab_commentaire.Visible = ((bool)(resources.GetObject("lab_commentaire.Visible")));
            // 
            // videoPanel
            // 
            this.videoPanel.AccessibleDescription = ((string)(resources.GetObject("videoPanel.AccessibleDescription")));
            this.videoPanel.AccessibleName = ((string)(resources.GetObject("videoPanel.AccessibleName")));
            this.videoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("videoPanel.Anchor")));
            this.videoPanel.AutoScroll = ((bool)(resources.GetObject("videoPanel.AutoScroll")));
            this.videoPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("videoPanel.AutoScrollMargin")));
            this.videoPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("videoPanel.AutoScrollMinSize")));
            this.videoPanel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.videoPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("videoPanel.BackgroundImage")));
            this.videoPanel.Cursor = System.Windows.Forms.Cursors.No;
            this.videoPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("videoPanel.Dock")));
            this.videoPanel.Enabled = ((bool)(resources.GetObject("videoPanel.Enabled")));
            this.videoPanel.Font = ((System.Drawing.Font)(resources.GetObject("videoPanel.Font")));
            this.videoPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("videoPanel.ImeMode")));
            this.videoPanel.Location = ((System.Drawing.Point)(resources.GetObject("videoPanel.Location")));
            this.videoPanel.Name = "videoPanel";
            this.videoPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("videoPanel.RightToLeft")));
            this.videoPanel.Size = ((System.Drawing.Size)(resources.GetObject("videoPanel.Size")));
            this.videoPanel.TabIndex = ((int)(resources.GetObject("videoPanel.TabIndex")));
            this.videoPanel.Text = resources.GetString("videoPanel.Text");
            this.infoBulle.SetToolTip(this.videoPanel, resources.GetString("videoPanel.ToolTip"));
            this.videoPanel.Visible = ((bool)(resources.GetObject("videoPanel.Visible")));
            // 
            // DEForm_Fill_Panel
            // 
            this.DEForm_Fill_Panel.AccessibleDescription = ((string)(resources.GetObject("DEForm_Fill_Panel.AccessibleDescription")));
            this.DEForm_Fill_Panel.AccessibleName = ((string)(resources.GetObject("DEForm_Fill_Panel.AccessibleName")));
            this.DEForm_Fill_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DEForm_Fill_Panel.Anchor")));
            this.DEForm_Fill_Panel.AutoScroll = ((bool)(resources.GetObject("DEForm_Fill_Panel.AutoScroll")));
            this.DEForm_Fill_Panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("DEForm_Fill_Panel.AutoScrollMargin")));
            this.DEForm_Fill_Panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("DEForm_Fill_Panel.AutoScrollMinSize")));
            this.DEForm_Fill_Panel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.DEForm_Fill_Panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DEForm_Fill_Panel.BackgroundImage")));
            this.DEForm_Fill_Panel.CausesValidation = false;
            this.DEForm_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.richTextBoxCentre,
            this.RythmeLV,
            this.pictureBox1,
            this.groupBox1,
            this.barreDeStatuts,
            this.tb_volume,
            this.lab_commentaire});
            this.DEForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DEForm_Fill_Panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DEForm_Fill_Panel.Dock")));
            this.DEForm_Fill_Panel.Enabled = ((bool)(resources.GetObject("DEForm_Fill_Panel.Enabled")));
            this.DEForm_Fill_Panel.Font = ((System.Drawing.Font)(resources.GetObject("DEForm_Fill_Panel.Font")));
            this.DEForm_Fill_Panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DEForm_Fill_Panel.ImeMode")));
            this.DEForm_Fill_Panel.Location = ((System.Drawing.Point)(resources.GetObject("DEForm_Fill_Panel.Location")));
            this.DEForm_Fill_Panel.Name = "DEForm_Fill_Panel";
            this.DEForm_Fill_Panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DEForm_Fill_Panel.RightToLeft")));
            this.DEForm_Fill_Panel.Size = ((System.Drawing.Size)(resources.GetObject("DEForm_Fill_Panel.Size")));
            this.DEForm_Fill_Panel.TabIndex = ((int)(resources.GetObject("DEForm_Fill_Panel.TabIndex")));
            this.DEForm_Fill_Panel.Text = resources.GetString("DEForm_Fill_Panel.Text");
            this.infoBulle.SetToolTip(this.DEForm_Fill_Panel, resources.GetString("DEForm_Fill_Panel.ToolTip"));
            this.DEForm_Fill_Panel.Visible = ((bool)(resources.GetObject("DEForm_Fill_Panel.Visible")));
            // 
            // richTextBoxCentre
            // 
            this.richTextBoxCentre.AccessibleDescription = ((string)(resources.GetObject("richTextBoxCentre.AccessibleDescription")));
            this.richTextBoxCentre.AccessibleName = ((string)(resources.GetObject("richTextBoxCentre.AccessibleName")));
            this.richTextBoxCentre.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("richTextBoxCentre.Anchor")));
            this.richTextBoxCentre.AutoSize = ((bool)(resources.GetObject("richTextBoxCentre.AutoSize")));
            this.richTextBoxCentre.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("richTextBoxCentre.BackgroundImage")));
            this.richTextBoxCentre.BulletIndent = ((int)(resources.GetObject("richTextBoxCentre.BulletIndent")));
            this.richTextBoxCentre.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("richTextBoxCentre.Dock")));
            this.richTextBoxCentre.Enabled = ((bool)(resources.GetObject("richTextBoxCentre.Enabled")));
            this.richTextBoxCentre.Font = ((System.Drawing.Font)(resources.GetObject("richTextBoxCentre.Font")));
            this.richTextBoxCentre.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("richTextBoxCentre.ImeMode")));
            this.richTextBoxCentre.Location = ((System.Drawing.Point)(resources.GetObject("richTextBoxCentre.Location")));
            this.richTextBoxCentre.MaxLength = ((int)(resources.GetObject("richTextBoxCentre.MaxLength")));
            this.richTextBoxCentre.Multiline = ((bool)(resources.GetObject("richTextBoxCentre.Multiline")));
            this.richTextBoxCentre.Name = "richTextBoxCentre";
            this.richTextBoxCentre.ReadOnly = true;
            this.richTextBoxCentre.RightMargin = ((int)(resources.GetObject("richTextBoxCentre.RightMargin")));
            this.richTextBoxCentre.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("richTextBoxCentre.RightToLeft")));
            this.richTextBoxCentre.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("richTextBoxCentre.ScrollBars")));
            this.richTextBoxCentre.Size = ((System.Drawing.Size)(resources.GetObject("richTextBoxCentre.Size")));
            this.richTextBoxCentre.TabIndex = ((int)(resources.GetObject("richTextBoxCentre.TabIndex")));
            this.richTextBoxCentre.Text = resources.GetString("richTextBoxCentre.Text");
            this.infoBulle.SetToolTip(this.richTextBoxCentre, resources.GetString("richTextBoxCentre.ToolTip"));
            this.richTextBoxCentre.Visible = ((bool)(resources.GetObject("richTextBoxCentre.Visible")));
            this.richTextBoxCentre.WordWrap = ((bool)(resources.GetObject("richTextBoxCentre.WordWrap")));
            this.richTextBoxCentre.ZoomFactor = ((float)(resources.GetObject("richTextBoxCentre.ZoomFactor")));
            // 
            // RythmeLV
            // 
            this.RythmeLV.AccessibleDescription = ((string)(resources.GetObject("RythmeLV.AccessibleDescription")));
            this.RythmeLV.AccessibleName = ((string)(resources.GetObject("RythmeLV.AccessibleName")));
            this.RythmeLV.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("RythmeLV.Alignment")));
            this.RythmeLV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RythmeLV.Anchor")));
            this.RythmeLV.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.RythmeLV.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RythmeLV.BackgroundImage")));
            this.RythmeLV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.index,
            this.nom,
            this.niveau});
            this.RythmeLV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RythmeLV.Dock")));
            this.RythmeLV.Enabled = ((bool)(resources.GetObject("RythmeLV.Enabled")));
            this.RythmeLV.Font = ((System.Drawing.Font)(resources.GetObject("RythmeLV.Font")));
            this.RythmeLV.FullRowSelect = true;
            this.RythmeLV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RythmeLV.ImeMode")));
            this.RythmeLV.LabelWrap = ((bool)(resources.GetObject("RythmeLV.LabelWrap")));
            this.RythmeLV.Location = ((System.Drawing.Point)(resources.GetObject("RythmeLV.Location")));
            this.RythmeLV.MultiSelect = false;
            this.RythmeLV.Name = "RythmeLV";
            this.RythmeLV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RythmeLV.RightToLeft")));
            this.RythmeLV.Size = ((System.Drawing.Size)(resources.GetObject("RythmeLV.Size")));
            this.RythmeLV.TabIndex = ((int)(resources.GetObject("RythmeLV.TabIndex")));
            this.RythmeLV.Text = resources.GetString("RythmeLV.Text");
            this.infoBulle.SetToolTip(this.RythmeLV, resources.GetString("RythmeLV.ToolTip"));
            this.RythmeLV.View = System.Windows.Forms.View.Details;
            this.RythmeLV.Visible = ((bool)(resources.GetObject("RythmeLV.Visible")));
            this.RythmeLV.DoubleClick += new System.EventHandler(this.RythmeLV_DoubleClick);
            this.RythmeLV.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.RythmeLV_ColumnClick);
            this.RythmeLV.SelectedIndexChanged += new System.EventHandler(this.RythmeLV_SelectedIndexChanged);
            // 
            // index
            // 
            this.index.Text = resources.GetString("index.Text");
            this.index.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("index.TextAlign")));
            this.index.Width = ((int)(resources.GetObject("index.Width")));
            // 
            // nom
            // 
            this.nom.Text = resources.GetString("nom.Text");
            this.nom.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nom.TextAlign")));
            this.nom.Width = ((int)(resources.GetObject("nom.Width")));
            // 
            // niveau
            // 
            this.niveau.Text = resources.GetString("niveau.Text");
            this.niveau.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("niveau.TextAlign")));
            this.niveau.Width = ((int)(resources.GetObject("niveau.Width")));
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = ((string)(resources.GetObject("pictureBox1.AccessibleDescription")));
            this.pictureBox1.AccessibleName = ((string)(resources.GetObject("pictureBox1.AccessibleName")));
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
            this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
            this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
            this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
            this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
            this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
            this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
            this.infoBulle.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = ((string)(resources.GetObject("groupBox1.AccessibleDescription")));
            this.groupBox1.AccessibleName = ((string)(resources.GetObject("groupBox1.AccessibleName")));
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.videoPanel});
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.infoBulle.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // barreDeStatuts
            // 
            this.barreDeStatuts.AccessibleDescription = ((string)(resources.GetObject("barreDeStatuts.AccessibleDescription")));
            this.barreDeStatuts.AccessibleName = ((string)(resources.GetObject("barreDeStatuts.AccessibleName")));
            this.barreDeStatuts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("barreDeStatuts.Anchor")));
            this.barreDeStatuts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("barreDeStatuts.BackgroundImage")));
            this.barreDeStatuts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("barreDeStatuts.Dock")));
            this.barreDeStatuts.Enabled = ((bool)(resources.GetObject("barreDeStatuts.Enabled")));
            this.barreDeStatuts.Font = ((System.Drawing.Font)(resources.GetObject("barreDeStatuts.Font")));
            this.barreDeStatuts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("barreDeStatuts.ImeMode")));
            this.barreDeStatuts.Location = ((System.Drawing.Point)(resources.GetObject("barreDeStatuts.Location")));
            this.barreDeStatuts.Name = "barreDeStatuts";
            this.barreDeStatuts.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelNom,
            this.statusBarPanelNiveau,
            this.statusBarPanelDureeAudio,
            this.statusBarPanelDureeVideo,
            this.statusBarPanelAudioPasse,
            this.statusBarPanelVideoPasse});
            this.barreDeStatuts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("barreDeStatuts.RightToLeft")));
            this.barreDeStatuts.ShowPanels = true;
            this.barreDeStatuts.Size = ((System.Drawing.Size)(resources.GetObject("barreDeStatuts.Size")));
            this.barreDeStatuts.TabIndex = ((int)(resources.GetObject("barreDeStatuts.TabIndex")));
            this.barreDeStatuts.Text = resources.GetString("barreDeStatuts.Text");
            this.infoBulle.SetToolTip(this.barreDeStatuts, resources.GetString("barreDeStatuts.ToolTip"));
            this.barreDeStatuts.Visible = ((bool)(resources.GetObject("barreDeStatuts.Visible")));
            // 
            // statusBarPanelNom
            // 
            this.statusBarPanelNom.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelNom.Alignment")));
            this.statusBarPanelNom.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelNom.Icon")));
            this.statusBarPanelNom.MinWidth = ((int)(resources.GetObject("statusBarPanelNom.MinWidth")));
            this.statusBarPanelNom.Text = resources.GetString("statusBarPanelNom.Text");
            this.statusBarPanelNom.ToolTipText = resources.GetString("statusBarPanelNom.ToolTipText");
            this.statusBarPanelNom.Width = ((int)(resources.GetObject("statusBarPanelNom.Width")));
            // 
            // statusBarPanelNiveau
            // 
            this.statusBarPanelNiveau.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelNiveau.Alignment")));
            this.statusBarPanelNiveau.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelNiveau.Icon")));
            this.statusBarPanelNiveau.MinWidth = ((int)(resources.GetObject("statusBarPanelNiveau.MinWidth")));
            this.statusBarPanelNiveau.Text = resources.GetString("statusBarPanelNiveau.Text");
            this.statusBarPanelNiveau.ToolTipText = resources.GetString("statusBarPanelNiveau.ToolTipText");
            this.statusBarPanelNiveau.Width = ((int)(resources.GetObject("statusBarPanelNiveau.Width")));
            // 
            // statusBarPanelDureeAudio
            // 
            this.statusBarPanelDureeAudio.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelDureeAudio.Alignment")));
            this.statusBarPanelDureeAudio.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelDureeAudio.Icon")));
            this.statusBarPanelDureeAudio.MinWidth = ((int)(resources.GetObject("statusBarPanelDureeAudio.MinWidth")));
            this.statusBarPanelDureeAudio.Text = resources.GetString("statusBarPanelDureeAudio.Text");
            this.statusBarPanelDureeAudio.ToolTipText = resources.GetString("statusBarPanelDureeAudio.ToolTipText");
            this.statusBarPanelDureeAudio.Width = ((int)(resources.GetObject("statusBarPanelDureeAudio.Width")));
            // 
            // statusBarPanelDureeVideo
            // 
            this.statusBarPanelDureeVideo.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelDureeVideo.Alignment")));
            this.statusBarPanelDureeVideo.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelDureeVideo.Icon")));
            this.statusBarPanelDureeVideo.MinWidth = ((int)(resources.GetObject("statusBarPanelDureeVideo.MinWidth")));
            this.statusBarPanelDureeVideo.Text = resources.GetString("statusBarPanelDureeVideo.Text");
            this.statusBarPanelDureeVideo.ToolTipText = resources.GetString("statusBarPanelDureeVideo.ToolTipText");
            this.statusBarPanelDureeVideo.Width = ((int)(resources.GetObject("statusBarPanelDureeVideo.Width")));
            // 
            // statusBarPanelAudioPasse
            // 
            this.statusBarPanelAudioPasse.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelAudioPasse.Alignment")));
            this.statusBarPanelAudioPasse.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelAudioPasse.Icon")));
            this.statusBarPanelAudioPasse.MinWidth = ((int)(resources.GetObject("statusBarPanelAudioPasse.MinWidth")));
            this.statusBarPanelAudioPasse.Text = resources.GetString("statusBarPanelAudioPasse.Text");
            this.statusBarPanelAudioPasse.ToolTipText = resources.GetString("statusBarPanelAudioPasse.ToolTipText");
            this.statusBarPanelAudioPasse.Width = ((int)(resources.GetObject("statusBarPanelAudioPasse.Width")));
            // 
            // statusBarPanelVideoPasse
            // 
            this.statusBarPanelVideoPasse.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelVideoPasse.Alignment")));
            this.statusBarPanelVideoPasse.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelVideoPasse.Icon")));
            this.statusBarPanelVideoPasse.MinWidth = ((int)(resources.GetObject("statusBarPanelVideoPasse.MinWidth")));
            this.statusBarPanelVideoPasse.Text = resources.GetString("statusBarPanelVideoPasse.Text");
            this.statusBarPanelVideoPasse.ToolTipText = resources.GetString("statusBarPanelVideoPasse.ToolTipText");
            this.statusBarPanelVideoPasse.Width = ((int)(resources.GetObject("statusBarPanelVideoPasse.Width")));
            // 
            // tb_volume
            // 
            this.tb_volume.AccessibleDescription = ((string)(resources.GetObject("tb_volume.AccessibleDescription")));
            this.tb_volume.AccessibleName = ((string)(resources.GetObject("tb_volume.AccessibleName")));
            this.tb_volume.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tb_volume.Anchor")));
            this.tb_volume.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tb_volume.BackgroundImage")));
            this.tb_volume.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tb_volume.Dock")));
            this.tb_volume.Enabled = ((bool)(resources.GetObject("tb_volume.Enabled")));
            this.tb_volume.Font = ((System.Drawing.Font)(resources.GetObject("tb_volume.Font")));
            this.tb_volume.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tb_volume.ImeMode")));
            this.tb_volume.Location = ((System.Drawing.Point)(resources.GetObject("tb_volume.Location")));
            this.tb_volume.Maximum = 20;
            this.tb_volume.Name = "tb_volume";
            this.tb_volume.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tb_volume.Orientation")));
            this.tb_volume.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tb_volume.RightToLeft")));
            this.tb_volume.Size = ((System.Drawing.Size)(resources.GetObject("tb_volume.Size")));
            this.tb_volume.TabIndex = ((int)(resources.GetObject("tb_volume.TabIndex")));
            this.tb_volume.Text = resources.GetString("tb_volume.Text");
            this.tb_volume.TickFrequency = 2;
            this.tb_volume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.infoBulle.SetToolTip(this.tb_volume, resources.GetString("tb_volume.ToolTip"));
            this.tb_volume.Value = 20;
            this.tb_volume.Visible = ((bool)(resources.GetObject("tb_volume.Visible")));
            this.tb_volume.Scroll += new System.EventHandler(this.tb_volume_Scroll);
            // 
            // imageListBarreMenu
            // 
            this.imageListBarreMenu.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListBarreMenu.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListBarreMenu.ImageSize")));
            this.imageListBarreMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBarreMenu.ImageStream")));
            this.imageListBarreMenu.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListConfig
            // 
            this.imageListConfig.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListConfig.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListConfig.ImageSize")));
            this.imageListConfig.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListConfig.ImageStream")));
            this.imageListConfig.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _DEForm_Toolbars_Dock_Area_Left
            // 
            this._DEForm_Toolbars_Dock_Area_Left.AccessibleDescription = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.AccessibleDescription")));
            this._DEForm_Toolbars_Dock_Area_Left.AccessibleName = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.AccessibleName")));
            this._DEForm_Toolbars_Dock_Area_Left.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.Anchor")));
            this._DEForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.LightGray;
            this._DEForm_Toolbars_Dock_Area_Left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.BackgroundImage")));
            this._DEForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DEForm_Toolbars_Dock_Area_Left.Enabled = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.Enabled")));
            this._DEForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DEForm_Toolbars_Dock_Area_Left.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.ImeMode")));
            this._DEForm_Toolbars_Dock_Area_Left.Location = ((System.Drawing.Point)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.Location")));
            this._DEForm_Toolbars_Dock_Area_Left.Name = "_DEForm_Toolbars_Dock_Area_Left";
            this._DEForm_Toolbars_Dock_Area_Left.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.RightToLeft")));
            this._DEForm_Toolbars_Dock_Area_Left.Size = ((System.Drawing.Size)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.Size")));
            this._DEForm_Toolbars_Dock_Area_Left.Text = resources.GetString("_DEForm_Toolbars_Dock_Area_Left.Text");
            this._DEForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            this.infoBulle.SetToolTip(this._DEForm_Toolbars_Dock_Area_Left, resources.GetString("_DEForm_Toolbars_Dock_Area_Left.ToolTip"));
            this._DEForm_Toolbars_Dock_Area_Left.Visible = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Left.Visible")));
            // 
            // ultraToolbarsManager
            // 
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.ImageListSmall = this.imageListBarreMenu;
            this.ultraToolbarsManager.ImageSizeSmall = new System.Drawing.Size(28, 23);
            this.ultraToolbarsManager.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Slide;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Text = resources.GetString("ultraToolbar1.Text");
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuRythme,
            menuSon,
            menuVideo,
            menuLangue,
            menuAide});
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Left;
            ultraToolbar2.Text = resources.GetString("ultraToolbar2.Text");
            buttonBoutonEditer.InstanceProps.Caption = resources.GetString("resource.Caption");
            buttonBoutonEditer.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonNouveau.InstanceProps.Caption = resources.GetString("resource.Caption1");
            boutonNouveau.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonSupprimer.InstanceProps.Caption = resources.GetString("resource.Caption2");
            boutonSupprimer.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonImport.InstanceProps.Caption = resources.GetString("resource.Caption3");
            boutonImport.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonExport.InstanceProps.Caption = resources.GetString("resource.Caption4");
            boutonExport.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonBoutonEditer,
            boutonNouveau,
            boutonSupprimer,
            boutonImport,
            boutonExport});
            ultraToolbar3.DockedColumn = 1;
            ultraToolbar3.DockedRow = 1;
            ultraToolbar3.FloatingLocation = new System.Drawing.Point(328, 409);
            ultraToolbar3.FloatingSize = new System.Drawing.Size(112, 24);
            ultraToolbar3.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Left;
            ultraToolbar3.Text = resources.GetString("ultraToolbar3.Text");
            boutonSonMoins.InstanceProps.Caption = resources.GetString("resource.Caption5");
            boutonSonMoins.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonSonPlay.InstanceProps.Caption = resources.GetString("resource.Caption6");
            boutonSonPlay.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonSonPause.InstanceProps.Caption = resources.GetString("resource.Caption7");
            boutonSonPause.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonSonStop.InstanceProps.Caption = resources.GetString("resource.Caption8");
            boutonSonStop.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonSonPlus.InstanceProps.Caption = resources.GetString("resource.Caption9");
            boutonSonPlus.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            LabelSon,
            boutonSonMoins,
            boutonSonPlay,
            boutonSonPlayContinu,
            boutonSonPause,
            boutonSonStop,
            boutonSonPlus,
            boutonSonRecord});
            ultraToolbar4.DockedColumn = 2;
            ultraToolbar4.DockedRow = 1;
            ultraToolbar4.FloatingLocation = new System.Drawing.Point(618, 422);
            ultraToolbar4.FloatingSize = new System.Drawing.Size(104, 60);
            ultraToolbar4.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar4.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Left;
            ultraToolbar4.Text = resources.GetString("ultraToolbar4.Text");
            boutonVideoMoins.InstanceProps.Caption = resources.GetString("resource.Caption10");
            boutonVideoMoins.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonVideoPlay.InstanceProps.Caption = resources.GetString("resource.Caption11");
            boutonVideoPlay.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonVideoPause.InstanceProps.Caption = resources.GetString("resource.Caption12");
            boutonVideoPause.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonVideoStop.InstanceProps.Caption = resources.GetString("resource.Caption13");
            boutonVideoStop.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonVideoPlus.InstanceProps.Caption = resources.GetString("resource.Caption14");
            boutonVideoPlus.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            boutonVideoPleinEcran.InstanceProps.Caption = resources.GetString("resource.Caption15");
            boutonVideoPleinEcran.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            LabelVideo,
            boutonVideoMoins,
            boutonVideoPlay,
            boutonVideoPlayContinu,
            boutonVideoPause,
            boutonVideoStop,
            boutonVideoPlus,
            boutonVideoPleinEcran});
            ultraToolbar5.DockedColumn = 3;
            ultraToolbar5.DockedRow = 1;
            ultraToolbar5.FloatingLocation = new System.Drawing.Point(361, 405);
            ultraToolbar5.FloatingSize = new System.Drawing.Size(180, 31);
            ultraToolbar5.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar5.Text = resources.GetString("ultraToolbar5.Text");
            boutonMetronomeTempo.PasswordChar = resources.GetString("textBoxTool1.PasswordChar");
            boutonMetronomeTempo.Text = resources.GetString("textBoxTool1.Text");
            ultraToolbar5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            boutonMetronomeStart,
            boutonMetronomeStop,
            boutonMetronomeTempo,
            voyantMetronomeTB});
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3,
            ultraToolbar4,
            ultraToolbar5});
            popupMenuToolMenuRythme.SharedProps.Caption = resources.GetString("resource.Caption16");
            popupMenuToolMenuRythme.SharedProps.Category = resources.GetString("resource.Category");
            popupMenuToolMenuRythme.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption");
            popupMenuToolMenuRythme.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription");
            popupMenuToolMenuRythme.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText");
            popupMenuToolMenuRythme.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolMenuRythmeEditer,
            buttonToolMenuRythmeNouveau,
            buttonToolMenuRythmeSupprimer,
            buttonToolMenuRythmeImport,
            buttonToolMenuRythmeExport,
            buttonToolMenuRythmeImportComplet,
            buttonToolMenuRythmeExportComplet,
            buttonToolMenuRythmeMiseAZero});
            appearance1.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance1.Image")));
            boutonMenuEditer.SharedProps.AppearancesSmall.Appearance = appearance1;
            boutonMenuEditer.SharedProps.Caption = resources.GetString("resource.Caption17");
            boutonMenuEditer.SharedProps.Category = resources.GetString("resource.Category1");
            boutonMenuEditer.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption1");
            boutonMenuEditer.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription1");
            boutonMenuEditer.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F2;
            boutonMenuEditer.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText1");
            appearance2.Image = 1;
            boutonMenuNouveau.SharedProps.AppearancesSmall.Appearance = appearance2;
            boutonMenuNouveau.SharedProps.Caption = resources.GetString("resource.Caption18");
            boutonMenuNouveau.SharedProps.Category = resources.GetString("resource.Category2");
            boutonMenuNouveau.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption2");
            boutonMenuNouveau.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription2");
            boutonMenuNouveau.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F3;
            boutonMenuNouveau.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText2");
            appearance3.Image = 2;
            boutonMenuSupprimer.SharedProps.AppearancesSmall.Appearance = appearance3;
            boutonMenuSupprimer.SharedProps.Caption = resources.GetString("resource.Caption19");
            boutonMenuSupprimer.SharedProps.Category = resources.GetString("resource.Category3");
            boutonMenuSupprimer.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption3");
            boutonMenuSupprimer.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription3");
            boutonMenuSupprimer.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F4;
            boutonMenuSupprimer.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText3");
            appearance4.Image = 6;
            boutonMenuImport.SharedProps.AppearancesSmall.Appearance = appearance4;
            boutonMenuImport.SharedProps.Caption = resources.GetString("resource.Caption20");
            boutonMenuImport.SharedProps.Category = resources.GetString("resource.Category4");
            boutonMenuImport.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption4");
            boutonMenuImport.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription4");
            boutonMenuImport.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            boutonMenuImport.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText4");
            appearance5.Image = 5;
            boutonMenuExport.SharedProps.AppearancesSmall.Appearance = appearance5;
            boutonMenuExport.SharedProps.Caption = resources.GetString("resource.Caption21");
            boutonMenuExport.SharedProps.Category = resources.GetString("resource.Category5");
            boutonMenuExport.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption5");
            boutonMenuExport.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription5");
            boutonMenuExport.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            boutonMenuExport.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText5");
            popupMenuToolSon.SharedProps.Caption = resources.GetString("resource.Caption22");
            popupMenuToolSon.SharedProps.Category = resources.GetString("resource.Category6");
            popupMenuToolSon.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption6");
            popupMenuToolSon.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription6");
            popupMenuToolSon.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText6");
            popupMenuToolSon.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolMenuSonPlay,
            buttonToolMenuSonPlayContinu,
            buttonToolMenuSonStop,
            buttonToolMenuSonPause,
            buttonToolMenuSonPlus,
            buttonToolMenuSonMoins,
            buttonToolMenuSonRecord});
            appearance6.Image = 26;
            boutonMenuSonPlay.SharedProps.AppearancesSmall.Appearance = appearance6;
            boutonMenuSonPlay.SharedProps.Caption = resources.GetString("resource.Caption23");
            boutonMenuSonPlay.SharedProps.Category = resources.GetString("resource.Category7");
            boutonMenuSonPlay.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption7");
            boutonMenuSonPlay.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription7");
            boutonMenuSonPlay.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
            boutonMenuSonPlay.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText7");
            appearance7.Image = 30;
            boutonMenuSonStop.SharedProps.AppearancesSmall.Appearance = appearance7;
            boutonMenuSonStop.SharedProps.Caption = resources.GetString("resource.Caption24");
            boutonMenuSonStop.SharedProps.Category = resources.GetString("resource.Category8");
            boutonMenuSonStop.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption8");
            boutonMenuSonStop.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription8");
            boutonMenuSonStop.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F7;
            boutonMenuSonStop.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText8");
            appearance8.Image = 24;
            boutonMenuSonPause.SharedProps.AppearancesSmall.Appearance = appearance8;
            boutonMenuSonPause.SharedProps.Caption = resources.GetString("resource.Caption25");
            boutonMenuSonPause.SharedProps.Category = resources.GetString("resource.Category9");
            boutonMenuSonPause.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption9");
            boutonMenuSonPause.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription9");
            boutonMenuSonPause.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F6;
            boutonMenuSonPause.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText9");
            appearance9.Image = 27;
            boutonMenuSonPlus.SharedProps.AppearancesSmall.Appearance = appearance9;
            boutonMenuSonPlus.SharedProps.Caption = resources.GetString("resource.Caption26");
            boutonMenuSonPlus.SharedProps.Category = resources.GetString("resource.Category10");
            boutonMenuSonPlus.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption10");
            boutonMenuSonPlus.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription10");
            boutonMenuSonPlus.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Ins;
            boutonMenuSonPlus.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText10");
            appearance10.Image = 20;
            boutonMenuSonMoins.SharedProps.AppearancesSmall.Appearance = appearance10;
            boutonMenuSonMoins.SharedProps.Caption = resources.GetString("resource.Caption27");
            boutonMenuSonMoins.SharedProps.Category = resources.GetString("resource.Category11");
            boutonMenuSonMoins.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption11");
            boutonMenuSonMoins.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription11");
            boutonMenuSonMoins.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Del;
            boutonMenuSonMoins.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText11");
            popupMenuToolVideo.SharedProps.Caption = resources.GetString("resource.Caption28");
            popupMenuToolVideo.SharedProps.Category = resources.GetString("resource.Category12");
            popupMenuToolVideo.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption12");
            popupMenuToolVideo.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription12");
            popupMenuToolVideo.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText12");
            popupMenuToolVideo.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolMenuVideoPlay,
            buttonToolMenuVideoPlayContinu,
            buttonToolMenuVideoStop,
            buttonToolMenuVideoPause,
            buttonToolMenuVideoPlus,
            buttonToolMenuVideoMoins,
            buttonToolMenuVideoPleinEcran});
            appearance11.Image = 26;
            boutonMenuVideoPlay.SharedProps.AppearancesSmall.Appearance = appearance11;
            boutonMenuVideoPlay.SharedProps.Caption = resources.GetString("resource.Caption29");
            boutonMenuVideoPlay.SharedProps.Category = resources.GetString("resource.Category13");
            boutonMenuVideoPlay.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption13");
            boutonMenuVideoPlay.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription13");
            boutonMenuVideoPlay.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F9;
            boutonMenuVideoPlay.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText13");
            appearance12.Image = 30;
            boutonMenuVideoStop.SharedProps.AppearancesSmall.Appearance = appearance12;
            boutonMenuVideoStop.SharedProps.Caption = resources.GetString("resource.Caption30");
            boutonMenuVideoStop.SharedProps.Category = resources.GetString("resource.Category14");
            boutonMenuVideoStop.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption14");
            boutonMenuVideoStop.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription14");
            boutonMenuVideoStop.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F11;
            boutonMenuVideoStop.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText14");
            appearance13.Image = 24;
            boutonMenuVideoPause.SharedProps.AppearancesSmall.Appearance = appearance13;
            boutonMenuVideoPause.SharedProps.Caption = resources.GetString("resource.Caption31");
            boutonMenuVideoPause.SharedProps.Category = resources.GetString("resource.Category15");
            boutonMenuVideoPause.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption15");
            boutonMenuVideoPause.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription15");
            boutonMenuVideoPause.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F10;
            boutonMenuVideoPause.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText15");
            appearance14.Image = 27;
            boutonMenuVideoPlus.SharedProps.AppearancesSmall.Appearance = appearance14;
            boutonMenuVideoPlus.SharedProps.Caption = resources.GetString("resource.Caption32");
            boutonMenuVideoPlus.SharedProps.Category = resources.GetString("resource.Category16");
            boutonMenuVideoPlus.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption16");
            boutonMenuVideoPlus.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription16");
            boutonMenuVideoPlus.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
            boutonMenuVideoPlus.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText16");
            appearance15.Image = 20;
            boutonMenuVideoMoins.SharedProps.AppearancesSmall.Appearance = appearance15;
            boutonMenuVideoMoins.SharedProps.Caption = resources.GetString("resource.Caption33");
            boutonMenuVideoMoins.SharedProps.Category = resources.GetString("resource.Category17");
            boutonMenuVideoMoins.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption17");
            boutonMenuVideoMoins.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription17");
            boutonMenuVideoMoins.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
            boutonMenuVideoMoins.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText17");
            appearance16.Image = 32;
            boutonMenuVideoPleinEcran.SharedProps.AppearancesSmall.Appearance = appearance16;
            boutonMenuVideoPleinEcran.SharedProps.Caption = resources.GetString("resource.Caption34");
            boutonMenuVideoPleinEcran.SharedProps.Category = resources.GetString("resource.Category18");
            boutonMenuVideoPleinEcran.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption18");
            boutonMenuVideoPleinEcran.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription18");
            boutonMenuVideoPleinEcran.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F12;
            boutonMenuVideoPleinEcran.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText18");
            popupMenuToolLangue.SharedProps.Caption = resources.GetString("resource.Caption35");
            popupMenuToolLangue.SharedProps.Category = resources.GetString("resource.Category19");
            popupMenuToolLangue.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption19");
            popupMenuToolLangue.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription19");
            popupMenuToolLangue.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText19");
            popupMenuToolLangue.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolMenuLangueFrancais,
            buttonToolMenuLangueAnglais,
            buttonToolMenuLangueEspagnol,
            buttonToolMenuLangueItalien,
            buttonToolMenuLangueAllemand,
            buttonToolMenuLaguePortugais});
            appearance17.Image = 36;
            boutonMenuLangueFrancais.SharedProps.AppearancesSmall.Appearance = appearance17;
            boutonMenuLangueFrancais.SharedProps.Caption = resources.GetString("resource.Caption36");
            boutonMenuLangueFrancais.SharedProps.Category = resources.GetString("resource.Category20");
            boutonMenuLangueFrancais.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption20");
            boutonMenuLangueFrancais.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription20");
            boutonMenuLangueFrancais.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText20");
            appearance18.Image = 34;
            boutonMenuLangueAnglais.SharedProps.AppearancesSmall.Appearance = appearance18;
            boutonMenuLangueAnglais.SharedProps.Caption = resources.GetString("resource.Caption37");
            boutonMenuLangueAnglais.SharedProps.Category = resources.GetString("resource.Category21");
            boutonMenuLangueAnglais.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption21");
            boutonMenuLangueAnglais.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription21");
            boutonMenuLangueAnglais.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText21");
            appearance19.Image = 35;
            boutonMenuLangueEspagnol.SharedProps.AppearancesSmall.Appearance = appearance19;
            boutonMenuLangueEspagnol.SharedProps.Caption = resources.GetString("resource.Caption38");
            boutonMenuLangueEspagnol.SharedProps.Category = resources.GetString("resource.Category22");
            boutonMenuLangueEspagnol.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption22");
            boutonMenuLangueEspagnol.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription22");
            boutonMenuLangueEspagnol.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText22");
            appearance20.Image = 37;
            boutonMenuLangueItalien.SharedProps.AppearancesSmall.Appearance = appearance20;
            boutonMenuLangueItalien.SharedProps.Caption = resources.GetString("resource.Caption39");
            boutonMenuLangueItalien.SharedProps.Category = resources.GetString("resource.Category23");
            boutonMenuLangueItalien.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption23");
            boutonMenuLangueItalien.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription23");
            boutonMenuLangueItalien.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText23");
            appearance21.Image = 33;
            boutonMenuLangueAllemand.SharedProps.AppearancesSmall.Appearance = appearance21;
            boutonMenuLangueAllemand.SharedProps.Caption = resources.GetString("resource.Caption40");
            boutonMenuLangueAllemand.SharedProps.Category = resources.GetString("resource.Category24");
            boutonMenuLangueAllemand.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption24");
            boutonMenuLangueAllemand.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription24");
            boutonMenuLangueAllemand.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText24");
            appearance22.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance22.Image")));
            boutonMenuLaguePortugais.SharedProps.AppearancesSmall.Appearance = appearance22;
            boutonMenuLaguePortugais.SharedProps.Caption = resources.GetString("resource.Caption41");
            boutonMenuLaguePortugais.SharedProps.Category = resources.GetString("resource.Category25");
            boutonMenuLaguePortugais.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption25");
            boutonMenuLaguePortugais.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription25");
            boutonMenuLaguePortugais.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText25");
            popupMenuToolAide.SharedProps.Caption = resources.GetString("resource.Caption42");
            popupMenuToolAide.SharedProps.Category = resources.GetString("resource.Category26");
            popupMenuToolAide.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption26");
            popupMenuToolAide.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription26");
            popupMenuToolAide.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText26");
            popupMenuToolAide.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolMenuAideLegende,
            buttonToolMenuAideCredits,
            buttonToolMenuAideAide,
            buttonToolMenuAideSite});
            boutonMenuAideLegende.SharedProps.Caption = resources.GetString("resource.Caption43");
            boutonMenuAideLegende.SharedProps.Category = resources.GetString("resource.Category27");
            boutonMenuAideLegende.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption27");
            boutonMenuAideLegende.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription27");
            boutonMenuAideLegende.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText27");
            boutonMenuAideCredits.SharedProps.Caption = resources.GetString("resource.Caption44");
            boutonMenuAideCredits.SharedProps.Category = resources.GetString("resource.Category28");
            boutonMenuAideCredits.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption28");
            boutonMenuAideCredits.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription28");
            boutonMenuAideCredits.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText28");
            appearance23.Image = 0;
            boutonMenuAideAide.SharedProps.AppearancesSmall.Appearance = appearance23;
            boutonMenuAideAide.SharedProps.Caption = resources.GetString("resource.Caption45");
            boutonMenuAideAide.SharedProps.Category = resources.GetString("resource.Category29");
            boutonMenuAideAide.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption29");
            boutonMenuAideAide.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription29");
            boutonMenuAideAide.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
            boutonMenuAideAide.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText29");
            appearance24.Image = 3;
            boutonEditMenuEditer.SharedProps.AppearancesSmall.Appearance = appearance24;
            boutonEditMenuEditer.SharedProps.Caption = resources.GetString("resource.Caption46");
            boutonEditMenuEditer.SharedProps.Category = resources.GetString("resource.Category30");
            boutonEditMenuEditer.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption30");
            boutonEditMenuEditer.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription30");
            boutonEditMenuEditer.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText30");
            appearance25.Image = 1;
            boutonEditMenuNouveau.SharedProps.AppearancesSmall.Appearance = appearance25;
            boutonEditMenuNouveau.SharedProps.Caption = resources.GetString("resource.Caption47");
            boutonEditMenuNouveau.SharedProps.Category = resources.GetString("resource.Category31");
            boutonEditMenuNouveau.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption31");
            boutonEditMenuNouveau.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription31");
            boutonEditMenuNouveau.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText31");
            appearance26.Image = 2;
            boutonEditMenuSupprimer.SharedProps.AppearancesSmall.Appearance = appearance26;
            boutonEditMenuSupprimer.SharedProps.Caption = resources.GetString("resource.Caption48");
            boutonEditMenuSupprimer.SharedProps.Category = resources.GetString("resource.Category32");
            boutonEditMenuSupprimer.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption32");
            boutonEditMenuSupprimer.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription32");
            boutonEditMenuSupprimer.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText32");
            appearance27.Image = 6;
            boutonEditMenuImport.SharedProps.AppearancesSmall.Appearance = appearance27;
            boutonEditMenuImport.SharedProps.Caption = resources.GetString("resource.Caption49");
            boutonEditMenuImport.SharedProps.Category = resources.GetString("resource.Category33");
            boutonEditMenuImport.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption33");
            boutonEditMenuImport.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription33");
            boutonEditMenuImport.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText33");
            appearance28.Image = 5;
            boutonEditMenuExport.SharedProps.AppearancesSmall.Appearance = appearance28;
            boutonEditMenuExport.SharedProps.Caption = resources.GetString("resource.Caption50");
            boutonEditMenuExport.SharedProps.Category = resources.GetString("resource.Category34");
            boutonEditMenuExport.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption34");
            boutonEditMenuExport.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription34");
            boutonEditMenuExport.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText34");
            appearance29.Image = 20;
            boutonSonMenuMoins.SharedProps.AppearancesSmall.Appearance = appearance29;
            boutonSonMenuMoins.SharedProps.Caption = resources.GetString("resource.Caption51");
            boutonSonMenuMoins.SharedProps.Category = resources.GetString("resource.Category35");
            boutonSonMenuMoins.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption35");
            boutonSonMenuMoins.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription35");
            boutonSonMenuMoins.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText35");
            appearance30.Image = 26;
            boutonSonMenuPlay.SharedProps.AppearancesSmall.Appearance = appearance30;
            boutonSonMenuPlay.SharedProps.Caption = resources.GetString("resource.Caption52");
            boutonSonMenuPlay.SharedProps.Category = resources.GetString("resource.Category36");
            boutonSonMenuPlay.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption36");
            boutonSonMenuPlay.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription36");
            boutonSonMenuPlay.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText36");
            appearance31.Image = 24;
            boutonSonMenuPause.SharedProps.AppearancesSmall.Appearance = appearance31;
            boutonSonMenuPause.SharedProps.Caption = resources.GetString("resource.Caption53");
            boutonSonMenuPause.SharedProps.Category = resources.GetString("resource.Category37");
            boutonSonMenuPause.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption37");
            boutonSonMenuPause.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription37");
            boutonSonMenuPause.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText37");
            appearance32.Image = 30;
            boutonSonMenuStop.SharedProps.AppearancesSmall.Appearance = appearance32;
            boutonSonMenuStop.SharedProps.Caption = resources.GetString("resource.Caption54");
            boutonSonMenuStop.SharedProps.Category = resources.GetString("resource.Category38");
            boutonSonMenuStop.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption38");
            boutonSonMenuStop.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription38");
            boutonSonMenuStop.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText38");
            appearance33.Image = 27;
            boutonSonMenuPlus.SharedProps.AppearancesSmall.Appearance = appearance33;
            boutonSonMenuPlus.SharedProps.Caption = resources.GetString("resource.Caption55");
            boutonSonMenuPlus.SharedProps.Category = resources.GetString("resource.Category39");
            boutonSonMenuPlus.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption39");
            boutonSonMenuPlus.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription39");
            boutonSonMenuPlus.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText39");
            appearance34.Image = 20;
            boutonVideoMenuMoins.SharedProps.AppearancesSmall.Appearance = appearance34;
            boutonVideoMenuMoins.SharedProps.Caption = resources.GetString("resource.Caption56");
            boutonVideoMenuMoins.SharedProps.Category = resources.GetString("resource.Category40");
            boutonVideoMenuMoins.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption40");
            boutonVideoMenuMoins.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription40");
            boutonVideoMenuMoins.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText40");
            appearance35.Image = 26;
            boutonVideoMenuPlay.SharedProps.AppearancesSmall.Appearance = appearance35;
            boutonVideoMenuPlay.SharedProps.Caption = resources.GetString("resource.Caption57");
            boutonVideoMenuPlay.SharedProps.Category = resources.GetString("resource.Category41");
            boutonVideoMenuPlay.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption41");
            boutonVideoMenuPlay.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription41");
            boutonVideoMenuPlay.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText41");
            appearance36.Image = 24;
            boutonVideoMenuPause.SharedProps.AppearancesSmall.Appearance = appearance36;
            boutonVideoMenuPause.SharedProps.Caption = resources.GetString("resource.Caption58");
            boutonVideoMenuPause.SharedProps.Category = resources.GetString("resource.Category42");
            boutonVideoMenuPause.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption42");
            boutonVideoMenuPause.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription42");
            boutonVideoMenuPause.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText42");
            appearance37.Image = 30;
            boutonVideoMenuStop.SharedProps.AppearancesSmall.Appearance = appearance37;
            boutonVideoMenuStop.SharedProps.Caption = resources.GetString("resource.Caption59");
            boutonVideoMenuStop.SharedProps.Category = resources.GetString("resource.Category43");
            boutonVideoMenuStop.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption43");
            boutonVideoMenuStop.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription43");
            boutonVideoMenuStop.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText43");
            appearance38.Image = 27;
            boutonVideoMenuPlus.SharedProps.AppearancesSmall.Appearance = appearance38;
            boutonVideoMenuPlus.SharedProps.Caption = resources.GetString("resource.Caption60");
            boutonVideoMenuPlus.SharedProps.Category = resources.GetString("resource.Category44");
            boutonVideoMenuPlus.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption44");
            boutonVideoMenuPlus.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription44");
            boutonVideoMenuPlus.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText44");
            appearance39.Image = 32;
            boutonVideoMenuPleinEcran.SharedProps.AppearancesSmall.Appearance = appearance39;
            boutonVideoMenuPleinEcran.SharedProps.Caption = resources.GetString("resource.Caption61");
            boutonVideoMenuPleinEcran.SharedProps.Category = resources.GetString("resource.Category45");
            boutonVideoMenuPleinEcran.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption45");
            boutonVideoMenuPleinEcran.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription45");
            boutonVideoMenuPleinEcran.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText45");
            appearance40.Image = 26;
            boutonMetronomeMenuStart.SharedProps.AppearancesSmall.Appearance = appearance40;
            boutonMetronomeMenuStart.SharedProps.Caption = resources.GetString("resource.Caption62");
            boutonMetronomeMenuStart.SharedProps.Category = resources.GetString("resource.Category46");
            boutonMetronomeMenuStart.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption46");
            boutonMetronomeMenuStart.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription46");
            boutonMetronomeMenuStart.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText46");
            appearance41.Image = 30;
            boutonMetronomeMenuStop.SharedProps.AppearancesSmall.Appearance = appearance41;
            boutonMetronomeMenuStop.SharedProps.Caption = resources.GetString("resource.Caption63");
            boutonMetronomeMenuStop.SharedProps.Category = resources.GetString("resource.Category47");
            boutonMetronomeMenuStop.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption47");
            boutonMetronomeMenuStop.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription47");
            boutonMetronomeMenuStop.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText47");
            boutonMetronomeMenuTempo.MaxLength = 3;
            boutonMetronomeMenuTempo.PasswordChar = resources.GetString("textBoxTool2.PasswordChar");
            boutonMetronomeMenuTempo.SharedProps.Caption = resources.GetString("resource.Caption64");
            boutonMetronomeMenuTempo.SharedProps.Category = resources.GetString("resource.Category48");
            boutonMetronomeMenuTempo.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption48");
            boutonMetronomeMenuTempo.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription48");
            boutonMetronomeMenuTempo.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText48");
            boutonMetronomeMenuTempo.Text = resources.GetString("textBoxTool2.Text");
            appearance42.ForeColor = System.Drawing.Color.Red;
            boutonMetronomeMenuVoyant.SharedProps.AppearancesSmall.Appearance = appearance42;
            boutonMetronomeMenuVoyant.SharedProps.Caption = resources.GetString("resource.Caption65");
            boutonMetronomeMenuVoyant.SharedProps.Category = resources.GetString("resource.Category49");
            boutonMetronomeMenuVoyant.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption49");
            boutonMetronomeMenuVoyant.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription49");
            boutonMetronomeMenuVoyant.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            boutonMetronomeMenuVoyant.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText49");
            labelSonMenu.SharedProps.Caption = resources.GetString("resource.Caption66");
            labelSonMenu.SharedProps.Category = resources.GetString("resource.Category50");
            labelSonMenu.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption50");
            labelSonMenu.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription50");
            labelSonMenu.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText50");
            labelVideoMenu.SharedProps.Caption = resources.GetString("resource.Caption67");
            labelVideoMenu.SharedProps.Category = resources.GetString("resource.Category51");
            labelVideoMenu.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption51");
            labelVideoMenu.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription51");
            labelVideoMenu.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText51");
            appearance43.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance43.Image")));
            boutonSonMenuRecord.SharedProps.AppearancesSmall.Appearance = appearance43;
            boutonSonMenuRecord.SharedProps.Caption = resources.GetString("resource.Caption68");
            boutonSonMenuRecord.SharedProps.Category = resources.GetString("resource.Category52");
            boutonSonMenuRecord.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption52");
            boutonSonMenuRecord.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription52");
            boutonSonMenuRecord.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText52");
            appearance44.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance44.Image")));
            boutonMenuSonRecord.SharedProps.AppearancesSmall.Appearance = appearance44;
            boutonMenuSonRecord.SharedProps.Caption = resources.GetString("resource.Caption69");
            boutonMenuSonRecord.SharedProps.Category = resources.GetString("resource.Category53");
            boutonMenuSonRecord.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption53");
            boutonMenuSonRecord.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription53");
            boutonMenuSonRecord.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText53");
            appearance45.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance45.Image")));
            boutonMenuSonPlayContinu.SharedProps.AppearancesSmall.Appearance = appearance45;
            boutonMenuSonPlayContinu.SharedProps.Caption = resources.GetString("resource.Caption70");
            boutonMenuSonPlayContinu.SharedProps.Category = resources.GetString("resource.Category54");
            boutonMenuSonPlayContinu.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption54");
            boutonMenuSonPlayContinu.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription54");
            boutonMenuSonPlayContinu.SharedProps.Enabled = false;
            boutonMenuSonPlayContinu.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText54");
            appearance46.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance46.Image")));
            boutonSonMenuPlayContinu.SharedProps.AppearancesSmall.Appearance = appearance46;
            boutonSonMenuPlayContinu.SharedProps.Caption = resources.GetString("resource.Caption71");
            boutonSonMenuPlayContinu.SharedProps.Category = resources.GetString("resource.Category55");
            boutonSonMenuPlayContinu.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption55");
            boutonSonMenuPlayContinu.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription55");
            boutonSonMenuPlayContinu.SharedProps.Enabled = false;
            boutonSonMenuPlayContinu.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText55");
            appearance47.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance47.Image")));
            boutonMenuVideoPlayContinu.SharedProps.AppearancesSmall.Appearance = appearance47;
            boutonMenuVideoPlayContinu.SharedProps.Caption = resources.GetString("resource.Caption72");
            boutonMenuVideoPlayContinu.SharedProps.Category = resources.GetString("resource.Category56");
            boutonMenuVideoPlayContinu.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption56");
            boutonMenuVideoPlayContinu.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription56");
            boutonMenuVideoPlayContinu.SharedProps.Enabled = false;
            boutonMenuVideoPlayContinu.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText56");
            appearance48.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance48.Image")));
            boutonVideoMenuPlayContinu.SharedProps.AppearancesSmall.Appearance = appearance48;
            boutonVideoMenuPlayContinu.SharedProps.Caption = resources.GetString("resource.Caption73");
            boutonVideoMenuPlayContinu.SharedProps.Category = resources.GetString("resource.Category57");
            boutonVideoMenuPlayContinu.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption57");
            boutonVideoMenuPlayContinu.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription57");
            boutonVideoMenuPlayContinu.SharedProps.Enabled = false;
            boutonVideoMenuPlayContinu.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText57");
            appearance49.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance49.Image")));
            boutonMenuRythmeImportComplet.SharedProps.AppearancesSmall.Appearance = appearance49;
            boutonMenuRythmeImportComplet.SharedProps.Caption = resources.GetString("resource.Caption74");
            boutonMenuRythmeImportComplet.SharedProps.Category = resources.GetString("resource.Category58");
            boutonMenuRythmeImportComplet.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption58");
            boutonMenuRythmeImportComplet.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription58");
            boutonMenuRythmeImportComplet.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText58");
            appearance50.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance50.Image")));
            boutonMenuRythmeExportComplet.SharedProps.AppearancesSmall.Appearance = appearance50;
            boutonMenuRythmeExportComplet.SharedProps.Caption = resources.GetString("resource.Caption75");
            boutonMenuRythmeExportComplet.SharedProps.Category = resources.GetString("resource.Category59");
            boutonMenuRythmeExportComplet.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption59");
            boutonMenuRythmeExportComplet.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription59");
            boutonMenuRythmeExportComplet.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText59");
            boutonMenuRythmeMiseAZero.SharedProps.Caption = resources.GetString("resource.Caption76");
            boutonMenuRythmeMiseAZero.SharedProps.Category = resources.GetString("resource.Category60");
            boutonMenuRythmeMiseAZero.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption60");
            boutonMenuRythmeMiseAZero.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription60");
            boutonMenuRythmeMiseAZero.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText60");
            appearance51.Image = 0;
            boutonMenuAideSite.SharedProps.AppearancesSmall.Appearance = appearance51;
            boutonMenuAideSite.SharedProps.Caption = resources.GetString("resource.Caption77");
            boutonMenuAideSite.SharedProps.Category = resources.GetString("resource.Category61");
            boutonMenuAideSite.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption61");
            boutonMenuAideSite.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription61");
            boutonMenuAideSite.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText61");
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuToolMenuRythme,
            boutonMenuEditer,
            boutonMenuNouveau,
            boutonMenuSupprimer,
            boutonMenuImport,
            boutonMenuExport,
            popupMenuToolSon,
            boutonMenuSonPlay,
            boutonMenuSonStop,
            boutonMenuSonPause,
            boutonMenuSonPlus,
            boutonMenuSonMoins,
            popupMenuToolVideo,
            boutonMenuVideoPlay,
            boutonMenuVideoStop,
            boutonMenuVideoPause,
            boutonMenuVideoPlus,
            boutonMenuVideoMoins,
            boutonMenuVideoPleinEcran,
            popupMenuToolLangue,
            boutonMenuLangueFrancais,
            boutonMenuLangueAnglais,
            boutonMenuLangueEspagnol,
            boutonMenuLangueItalien,
            boutonMenuLangueAllemand,
            boutonMenuLaguePortugais,
            popupMenuToolAide,
            boutonMenuAideLegende,
            boutonMenuAideCredits,
            boutonMenuAideAide,
            boutonEditMenuEditer,
            boutonEditMenuNouveau,
            boutonEditMenuSupprimer,
            boutonEditMenuImport,
            boutonEditMenuExport,
            boutonSonMenuMoins,
            boutonSonMenuPlay,
            boutonSonMenuPause,
            boutonSonMenuStop,
            boutonSonMenuPlus,
            boutonVideoMenuMoins,
            boutonVideoMenuPlay,
            boutonVideoMenuPause,
            boutonVideoMenuStop,
            boutonVideoMenuPlus,
            boutonVideoMenuPleinEcran,
            boutonMetronomeMenuStart,
            boutonMetronomeMenuStop,
            boutonMetronomeMenuTempo,
            boutonMetronomeMenuVoyant,
            labelSonMenu,
            labelVideoMenu,
            boutonSonMenuRecord,
            boutonMenuSonRecord,
            boutonMenuSonPlayContinu,
            boutonSonMenuPlayContinu,
            boutonMenuVideoPlayContinu,
            boutonVideoMenuPlayContinu,
            boutonMenuRythmeImportComplet,
            boutonMenuRythmeExportComplet,
            boutonMenuRythmeMiseAZero,
            boutonMenuAideSite});
            this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
            // 
            // _DEForm_Toolbars_Dock_Area_Right
            // 
            this._DEForm_Toolbars_Dock_Area_Right.AccessibleDescription = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.AccessibleDescription")));
            this._DEForm_Toolbars_Dock_Area_Right.AccessibleName = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.AccessibleName")));
            this._DEForm_Toolbars_Dock_Area_Right.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.Anchor")));
            this._DEForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.LightGray;
            this._DEForm_Toolbars_Dock_Area_Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.BackgroundImage")));
            this._DEForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DEForm_Toolbars_Dock_Area_Right.Enabled = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.Enabled")));
            this._DEForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DEForm_Toolbars_Dock_Area_Right.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.ImeMode")));
            this._DEForm_Toolbars_Dock_Area_Right.Location = ((System.Drawing.Point)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.Location")));
            this._DEForm_Toolbars_Dock_Area_Right.Name = "_DEForm_Toolbars_Dock_Area_Right";
            this._DEForm_Toolbars_Dock_Area_Right.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.RightToLeft")));
            this._DEForm_Toolbars_Dock_Area_Right.Size = ((System.Drawing.Size)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.Size")));
            this._DEForm_Toolbars_Dock_Area_Right.Text = resources.GetString("_DEForm_Toolbars_Dock_Area_Right.Text");
            this._DEForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            this.infoBulle.SetToolTip(this._DEForm_Toolbars_Dock_Area_Right, resources.GetString("_DEForm_Toolbars_Dock_Area_Right.ToolTip"));
            this._DEForm_Toolbars_Dock_Area_Right.Visible = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Right.Visible")));
            // 
            // _DEForm_Toolbars_Dock_Area_Top
            // 
            this._DEForm_Toolbars_Dock_Area_Top.AccessibleDescription = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.AccessibleDescription")));
            this._DEForm_Toolbars_Dock_Area_Top.AccessibleName = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.AccessibleName")));
            this._DEForm_Toolbars_Dock_Area_Top.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.Anchor")));
            this._DEForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.LightGray;
            this._DEForm_Toolbars_Dock_Area_Top.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.BackgroundImage")));
            this._DEForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DEForm_Toolbars_Dock_Area_Top.Enabled = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.Enabled")));
            this._DEForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DEForm_Toolbars_Dock_Area_Top.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.ImeMode")));
            this._DEForm_Toolbars_Dock_Area_Top.Location = ((System.Drawing.Point)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.Location")));
            this._DEForm_Toolbars_Dock_Area_Top.Name = "_DEForm_Toolbars_Dock_Area_Top";
            this._DEForm_Toolbars_Dock_Area_Top.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.RightToLeft")));
            this._DEForm_Toolbars_Dock_Area_Top.Size = ((System.Drawing.Size)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.Size")));
            this._DEForm_Toolbars_Dock_Area_Top.Text = resources.GetString("_DEForm_Toolbars_Dock_Area_Top.Text");
            this._DEForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            this.infoBulle.SetToolTip(this._DEForm_Toolbars_Dock_Area_Top, resources.GetString("_DEForm_Toolbars_Dock_Area_Top.ToolTip"));
            this._DEForm_Toolbars_Dock_Area_Top.Visible = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Top.Visible")));
            // 
            // _DEForm_Toolbars_Dock_Area_Bottom
            // 
            this._DEForm_Toolbars_Dock_Area_Bottom.AccessibleDescription = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.AccessibleDescription")));
            this._DEForm_Toolbars_Dock_Area_Bottom.AccessibleName = ((string)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.AccessibleName")));
            this._DEForm_Toolbars_Dock_Area_Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.Anchor")));
            this._DEForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.LightGray;
            this._DEForm_Toolbars_Dock_Area_Bottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.BackgroundImage")));
            this._DEForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DEForm_Toolbars_Dock_Area_Bottom.Enabled = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.Enabled")));
            this._DEForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DEForm_Toolbars_Dock_Area_Bottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.ImeMode")));
            this._DEForm_Toolbars_Dock_Area_Bottom.Location = ((System.Drawing.Point)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.Location")));
            this._DEForm_Toolbars_Dock_Area_Bottom.Name = "_DEForm_Toolbars_Dock_Area_Bottom";
            this._DEForm_Toolbars_Dock_Area_Bottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.RightToLeft")));
            this._DEForm_Toolbars_Dock_Area_Bottom.Size = ((System.Drawing.Size)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.Size")));
            this._DEForm_Toolbars_Dock_Area_Bottom.Text = resources.GetString("_DEForm_Toolbars_Dock_Area_Bottom.Text");
            this._DEForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            this.infoBulle.SetToolTip(this._DEForm_Toolbars_Dock_Area_Bottom, resources.GetString("_DEForm_Toolbars_Dock_Area_Bottom.ToolTip"));
            this._DEForm_Toolbars_Dock_Area_Bottom.Visible = ((bool)(resources.GetObject("_DEForm_Toolbars_Dock_Area_Bottom.Visible")));
            // 
            // fichierConfigDS
            // 
            this.fichierConfigDS.DataSetName = "fichierConfigDS";
            this.fichierConfigDS.Locale = new System.Globalization.CultureInfo("fr-FR");
            // 
            // openFileDialogImport
            // 
            this.openFileDialogImport.Filter = resources.GetString("openFileDialogImport.Filter");
            this.openFileDialogImport.Title = resources.GetString("openFileDialogImport.Title");
            // 
            // DEForm
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.DEForm_Fill_Panel,
            this._DEForm_Toolbars_Dock_Area_Left,
            this._DEForm_Toolbars_Dock_Area_Right,
            this._DEForm_Toolbars_Dock_Area_Top,
            this._DEForm_Toolbars_Dock_Area_Bottom});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DEForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.infoBulle.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            ((System.ComponentModel.ISupportInitialize)(this.rythmeDS)).EndInit();
            this.DEForm_Fill_Panel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNiveau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDureeAudio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDureeVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelAudioPasse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelVideoPasse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fichierConfigDS)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
