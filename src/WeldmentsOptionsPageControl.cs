/*
 * Builds a WinForms options page for weldment settings and moves every value between its controls
 * and the application's saved settings. InitializeComponent creates and lays out the controls and
 * hooks up the Load, depth check box and browse button events. The Load handler replaces the
 * built-in captions with resource strings, fills the colour, rename and separator drop-downs, and
 * sets whether the depth box is enabled. LoadOptions copies each stored setting into its control,
 * and SaveOptions copies the controls back and persists them, so both must stay in step field by
 * field.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System;

namespace SpaceClaim.Api.V22.Examples
{
  public class WeldmentsOptionsPageControl : UserControl
    {
        private GroupBox groupBoxGravure;
        private GroupBox groupBoxGeneral;
        /// <summary>
        /// Built hidden at the bottom of the page and never given colour items, yet LoadOptions and
        /// SaveOptions still read and write it, as a plain string rather than a Color.
        /// </summary>
        private ComboBox CB_color_plate;
        private ComboBox PolicecomboBox;
        private Label labelMarquage;
        private Label label4;
        private ComboBox comboBoxRename;
        private Label labelRenommer;
        private CheckBox cbLongueurNomIdentification;
        /// <summary>
        /// This group and its controls are built hidden, but their values still go through
        /// LoadOptions and SaveOptions like the visible ones.
        /// </summary>
        private GroupBox groupBoxOutputFolder;
        private CheckBox checkBoxSousDossier;
        private RadioButton radioButtonExportSpecificPath;
        private RadioButton radioButtonExportFilePath;
        private Button buttonBrowseSpecificPath;
        /// <summary>
        /// Built disabled, so on the page its text changes only through the browse button or
        /// LoadOptions.
        /// </summary>
        private TextBox SpecificPathTextBox;
        private Label labelPolice;
        private TextBox textBoxTaillePolice;
        private CheckBox checkBoxKeepColorbody;
        private GroupBox groupBoxIdentification;
        private TextBox textBoxProfondeur;
        private CheckBox checkBoxProfondeur;
        private GroupBox groupBoxBom;
        private CheckBox checkBoxAddOnlyTube;
        private Label label1;
        private Label label11;
        private GroupBox groupBoxMiseBarre;
        private Label labelDepartTube;
        private TextBox textBoxCutStartTube;
        private Label labelCutTube;
        private TextBox textBoxCutTube;
        private TextBox textBoxLengthTube;
        private Label labelLengthBarre;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox textBoxNameT;
        private Label labelT;
        private ComboBox comboBoxSeparateur;
        private Label labelSeparateur;
        private Label labelLrectangle;
        private Label labelLsquare;
        private Label labelRound;
        private Label labelRectangle;
        private Label labelSquare;
        private TextBox textBoxNameLrectangle;
        private TextBox textBoxNameLsquare;
        private TextBox textBoxNameRound;
        private TextBox textBoxNameRectangle;
        private TextBox textBoxNameSquare;
        private ComboBox CB_color_ProfilT;
        private Label labelProfilT;
        /// <summary>
        /// Sits beside the square tube label and maps to the CB_colorText setting, unlike its
        /// siblings, whose names carry the profile.
        /// </summary>
        private ComboBox CB_color;
        private ComboBox CB_color_ProfilUPN;
        private ComboBox CB_color_ProfilIPN;
        private Label label7;
        private Label labelTubeProfilHEB;
        private Label labelTube;
        private ComboBox CB_color_ProfilHEB;
        private Label label8;
        private Label label9;
        private Label labelTubeRectangle;
        private ComboBox CB_color_ProfilUPE;
        private Label label10;
        private ComboBox CB_color_TubeRectangle;
        private ComboBox CB_color_ProfilIPE;
        private ComboBox CB_color_ProfilHEA;
        private ComboBox CB_color_TubeRond;
        private Label label6;
        private Label labelTubeRond;
        private ComboBox CB_color_ProfilLrect;
        private Label label3;
        private Label label2;
        private ComboBox CB_color_ProfilL;

        /// <summary>
        /// Only builds the controls; no setting is read here, so LoadOptions must be called
        /// separately to show stored values.
        /// </summary>
        public WeldmentsOptionsPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Colour settings are stored as Color values and shown by their Name, e.g. Color.LightBlue
        /// appears as "LightBlue", the same text the drop-down items use. The combo boxes accept
        /// any text, so this works whether or not the Load handler has filled their lists yet.
        /// </summary>
        public void LoadOptions()
        {
            var settings = Properties.Settings.Default;
            CB_color.Text = settings.CB_colorText.Name;
            CB_color_TubeRond.Text = settings.CB_colorTubeRondText.Name;
            CB_color_TubeRectangle.Text = settings.CB_colorTubeRectangleText.Name;
            CB_color_ProfilHEA.Text = settings.CB_colorProfilHEAText.Name;
            CB_color_ProfilHEB.Text = settings.CB_colorProfilHEBText.Name;
            CB_color_ProfilUPE.Text = settings.CB_colorProfilUPEText.Name;
            CB_color_ProfilUPN.Text = settings.CB_colorProfilUPNText.Name;
            CB_color_ProfilIPE.Text = settings.CB_colorProfilIPEText.Name;
            CB_color_ProfilIPN.Text = settings.CB_colorProfilIPNText.Name;
            CB_color_ProfilT.Text = settings.CB_colorProfilTText.Name;
            CB_color_ProfilL.Text = settings.CB_colorProfilLText.Name;
            CB_color_ProfilLrect.Text = settings.CB_colorProfilLrectText.Name;
            // Unlike the other colour combos, the plate value is stored and restored as raw text
            // with no Color conversion.
            CB_color_plate.Text = settings.CB_color_plateText;
            PolicecomboBox.Text = settings.PoliceMarquage;
            comboBoxRename.Text = settings.comboBoxRenameText;
            cbLongueurNomIdentification.Checked = settings.cbLongueurNomIdentification;
            radioButtonExportFilePath.Checked = settings.RadioButtonFilePath;
            radioButtonExportSpecificPath.Checked = settings.RadioButtonSpecificPath;
            SpecificPathTextBox.Text = settings.SpecificPath;
            checkBoxSousDossier.Checked = settings.SousDossier;
            // Font size, depth, cut and length values are kept as text; nothing here parses them,
            // so whatever is typed, empty included, is stored and shown back unchanged.
            textBoxTaillePolice.Text = settings.TaillePolice;
            checkBoxKeepColorbody.Checked = settings.checkBoxKeepColorbody;
            textBoxProfondeur.Text = settings.textBoxProfondeur;
            checkBoxProfondeur.Checked = settings.checkBoxProfondeur;
            checkBoxAddOnlyTube.Checked = settings.checkBoxAddOnlyTube;
            textBoxCutStartTube.Text = settings.textBoxCutStartTube;
            textBoxCutTube.Text = settings.textBoxCutTube;
            textBoxLengthTube.Text = settings.textBoxLengthTube;
            comboBoxSeparateur.Text = settings.comboBoxSeparateur;
            textBoxNameSquare.Text = settings.profilname_squaretube;
            textBoxNameRectangle.Text = settings.profilname_rectangletube;
            textBoxNameRound.Text = settings.profilname_roundtube;
            textBoxNameLsquare.Text = settings.profilname_L;
            textBoxNameLrectangle.Text = settings.profilname_Lrectangle;
            textBoxNameT.Text = settings.profilname_T;
        }

        /// <summary>
        /// Mirrors LoadOptions setting by setting; a control added to one method without the other
        /// would either never load or never persist.
        /// </summary>
        public void SaveOptions()
        {
            var settings = Properties.Settings.Default;
            // Color.FromName turns a typed name back into a Color: "LightBlue" gives the known
            // colour, while text that names no known colour gives a Color with all-zero components
            // that still carries the typed text as its Name, so LoadOptions shows that same text
            // again.
            settings.CB_colorText = Color.FromName(CB_color.Text);
            settings.CB_colorTubeRondText = Color.FromName(CB_color_TubeRond.Text);
            settings.CB_colorTubeRectangleText = Color.FromName(CB_color_TubeRectangle.Text);
            settings.CB_colorProfilHEAText = Color.FromName(CB_color_ProfilHEA.Text);
            settings.CB_colorProfilHEBText = Color.FromName(CB_color_ProfilHEB.Text);
            settings.CB_colorProfilUPEText = Color.FromName(CB_color_ProfilUPE.Text);
            settings.CB_colorProfilUPNText = Color.FromName(CB_color_ProfilUPN.Text);
            settings.CB_colorProfilIPEText = Color.FromName(CB_color_ProfilIPE.Text);
            settings.CB_colorProfilIPNText = Color.FromName(CB_color_ProfilIPN.Text);
            settings.CB_colorProfilTText = Color.FromName(CB_color_ProfilT.Text);
            settings.CB_colorProfilLText = Color.FromName(CB_color_ProfilL.Text);
            settings.CB_colorProfilLrectText  = Color.FromName(CB_color_ProfilLrect.Text);
            settings.CB_color_plateText = CB_color_plate.Text;
            settings.PoliceMarquage = PolicecomboBox.Text;
            settings.comboBoxRenameText = comboBoxRename.Text;
            settings.cbLongueurNomIdentification = cbLongueurNomIdentification.Checked;
            // Both radio states are stored separately; LoadOptions restores each flag on its own.
            settings.RadioButtonSpecificPath = radioButtonExportSpecificPath.Checked;
            settings.RadioButtonFilePath = radioButtonExportFilePath.Checked;
            settings.SpecificPath = SpecificPathTextBox.Text;
            settings.SousDossier = checkBoxSousDossier.Checked;
            settings.TaillePolice = textBoxTaillePolice.Text;
            settings.checkBoxKeepColorbody = checkBoxKeepColorbody.Checked;
            settings.textBoxProfondeur = textBoxProfondeur.Text;
            settings.checkBoxProfondeur = checkBoxProfondeur.Checked;
            settings.checkBoxAddOnlyTube = checkBoxAddOnlyTube.Checked;
            settings.textBoxCutStartTube = textBoxCutStartTube.Text;
            settings.textBoxCutTube = textBoxCutTube.Text;
            settings.textBoxLengthTube = textBoxLengthTube.Text;
            settings.comboBoxSeparateur = comboBoxSeparateur.Text;
            settings.profilname_squaretube = textBoxNameSquare.Text;
            settings.profilname_rectangletube = textBoxNameRectangle.Text;
            settings.profilname_roundtube = textBoxNameRound.Text;
            settings.profilname_L = textBoxNameLsquare.Text;
            settings.profilname_Lrectangle = textBoxNameLrectangle.Text;
            settings.profilname_T = textBoxNameT.Text;
            

            // The assignments above change only the in-memory Default instance; this call writes
            // them all out, so values typed on the page are lost if SaveOptions is never called.
            settings.Save();
        }

        /// <summary>
        /// Runs when the control first loads and replaces the designer's built-in captions with
        /// resource strings, so the texts set in InitializeComponent are only what shows before
        /// this handler runs.
        /// </summary>
        private void WeldmentsOptionsPageControl_Load(object sender, EventArgs e)
        {
            groupBoxGeneral.Text = Properties.Resources.groupBoxGeneralText;
            groupBoxOutputFolder.Text = Properties.Resources.groupBoxOutputFolderText;
            groupBoxGravure.Text= Properties.Resources.Gravure;
            groupBoxMiseBarre.Text = Properties.Resources.groupBoxMiseBarreText;
            checkBoxKeepColorbody.Text = Properties.Resources.checkBoxKeepColorbodyText;
            labelTube.Text = Properties.Resources.squaretubeText;
            labelTubeRectangle.Text = Properties.Resources.rectangletube;
            labelTubeRond.Text = Properties.Resources.roundtube;
            labelPolice.Text = Properties.Resources.labelPolice;
            labelMarquage.Text = Properties.Resources.labelMarquage;
            checkBoxProfondeur.Text = Properties.Resources.checkBoxProfondeur;
            labelRenommer.Text = Properties.Resources.labelRenommer;
            checkBoxAddOnlyTube.Text = Properties.Resources.checkBoxAddOnlyTube;
            labelDepartTube.Text = Properties.Resources.labelDepartTube;
            labelCutTube.Text = Properties.Resources.labelCutTube;
            labelLengthBarre.Text = Properties.Resources.labelLengthBarre;
            // This second assignment to the same group box runs after the one above, so its
            // resource string is the caption that remains.
            groupBoxMiseBarre.Text = Properties.Resources.groupBoxMiseBarre;
            groupBoxBom.Text = Properties.Resources.groupBoxBom;
            cbLongueurNomIdentification.Text = Properties.Resources.cbLongueurNomIdentification;
            labelSquare.Text = Properties.Resources.labelSquareText;
            labelRectangle.Text = Properties.Resources.labelRectangleText;
            labelRound.Text = Properties.Resources.labelRoundText;
            labelLsquare.Text = Properties.Resources.labelLsquareText;
            labelLrectangle.Text = Properties.Resources.labelLrectangleText;
            labelSeparateur.Text = Properties.Resources.labelSeparateurText;
            tabPage1.Text = Properties.Resources.TapPage1Text;
            tabPage2.Text = Properties.Resources.TapPage2Text;
            // CheckedChanged fires only when the state changes, so if the box stays in its
            // unchecked default the handler never runs and the depth box would keep the enabled
            // state it was built with; this sets it explicitly once.
            if (checkBoxProfondeur.Checked.Equals(true))
            {
                textBoxProfondeur.Enabled = true;
            }
            if (checkBoxProfondeur.Checked.Equals(false))
            {
                textBoxProfondeur.Enabled = false;
            }
            // Fourteen colours offered in every profile colour drop-down; adding one here makes it
            // selectable everywhere at once.
            var colors = new[] 
            { 
                Color.IndianRed,
                Color.LightGray,
                Color.LightSteelBlue,
                Color.LightBlue, 
                Color.LightGreen,
                Color.LightYellow,
                Color.LightPink, 
                Color.LightCyan,
                Color.LightCoral,
                Color.LightSalmon,
                Color.DarkRed,
                Color.DarkGreen,
                Color.DarkBlue,
                Color.Black

            };
            // Converts each colour to its name, e.g. Color.IndianRed becomes "IndianRed", the form
            // Color.FromName reads back in SaveOptions.
            var colorsnames = Array.ConvertAll(colors, color => color.Name);
            // The twelve profile colour combos below get the same list; CB_color_plate is not
            // filled.
            CB_color.Items.AddRange(colorsnames);
            CB_color_TubeRond.Items.AddRange(colorsnames);
            CB_color_TubeRectangle.Items.AddRange(colorsnames);
            CB_color_ProfilHEA.Items.AddRange(colorsnames);
            CB_color_ProfilHEB.Items.AddRange(colorsnames);
            CB_color_ProfilIPE.Items.AddRange(colorsnames);
            CB_color_ProfilIPN.Items.AddRange(colorsnames);
            CB_color_ProfilUPE.Items.AddRange(colorsnames);
            CB_color_ProfilUPN.Items.AddRange(colorsnames);
            CB_color_ProfilT.Items.AddRange(colorsnames);
            CB_color_ProfilL.Items.AddRange(colorsnames);
            CB_color_ProfilLrect.Items.AddRange(colorsnames);
            // The stored rename setting is the displayed resource text itself, not an index into
            // this list.
            comboBoxRename.Items.AddRange(new object[] { Properties.Resources.SuffixText, Properties.Resources.RenameText });
            // The empty-string entry lets the user choose no separator at all between profile name
            // and dimension.
            comboBoxSeparateur.Items.AddRange(new object[] { string.Empty, "-", "_" });
        }

        /// <summary>
        /// Opens a folder picker rooted at My Computer and copies its SelectedPath into the path
        /// box, which the user cannot edit by hand because it is built disabled.
        /// </summary>
        private void buttonBrowseSpecificPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
            folderBrowserDialog1.ShowDialog();
            SpecificPathTextBox.Text = folderBrowserDialog1.SelectedPath;

        }
        /// <summary>
        /// Keeps the depth text box usable only while its check box is ticked; the Load handler
        /// does the same check once for the starting state.
        /// </summary>
        private void checkBoxProfondeur_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxProfondeur.Checked.Equals(true))
            {
                textBoxProfondeur.Enabled = true;
            }
            if (checkBoxProfondeur.Checked.Equals(false))
            {
                textBoxProfondeur.Enabled = false;
            }
        }
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer never assigns components here, so it stays null; the child controls are
            // in the Controls collection and are disposed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxGravure = new System.Windows.Forms.GroupBox();
            this.textBoxProfondeur = new System.Windows.Forms.TextBox();
            this.checkBoxProfondeur = new System.Windows.Forms.CheckBox();
            this.labelPolice = new System.Windows.Forms.Label();
            this.textBoxTaillePolice = new System.Windows.Forms.TextBox();
            this.PolicecomboBox = new System.Windows.Forms.ComboBox();
            this.labelMarquage = new System.Windows.Forms.Label();
            this.cbLongueurNomIdentification = new System.Windows.Forms.CheckBox();
            this.labelRenommer = new System.Windows.Forms.Label();
            this.comboBoxRename = new System.Windows.Forms.ComboBox();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.checkBoxKeepColorbody = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.CB_color_plate = new System.Windows.Forms.ComboBox();
            this.groupBoxOutputFolder = new System.Windows.Forms.GroupBox();
            this.checkBoxSousDossier = new System.Windows.Forms.CheckBox();
            this.radioButtonExportSpecificPath = new System.Windows.Forms.RadioButton();
            this.radioButtonExportFilePath = new System.Windows.Forms.RadioButton();
            this.buttonBrowseSpecificPath = new System.Windows.Forms.Button();
            this.SpecificPathTextBox = new System.Windows.Forms.TextBox();
            this.groupBoxIdentification = new System.Windows.Forms.GroupBox();
            this.groupBoxBom = new System.Windows.Forms.GroupBox();
            this.checkBoxAddOnlyTube = new System.Windows.Forms.CheckBox();
            this.groupBoxMiseBarre = new System.Windows.Forms.GroupBox();
            this.labelLengthBarre = new System.Windows.Forms.Label();
            this.textBoxLengthTube = new System.Windows.Forms.TextBox();
            this.labelCutTube = new System.Windows.Forms.Label();
            this.textBoxCutTube = new System.Windows.Forms.TextBox();
            this.labelDepartTube = new System.Windows.Forms.Label();
            this.textBoxCutStartTube = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.CB_color_ProfilLrect = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CB_color_ProfilL = new System.Windows.Forms.ComboBox();
            this.CB_color_ProfilT = new System.Windows.Forms.ComboBox();
            this.labelProfilT = new System.Windows.Forms.Label();
            this.CB_color = new System.Windows.Forms.ComboBox();
            this.CB_color_ProfilUPN = new System.Windows.Forms.ComboBox();
            this.CB_color_ProfilIPN = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelTubeProfilHEB = new System.Windows.Forms.Label();
            this.labelTube = new System.Windows.Forms.Label();
            this.CB_color_ProfilHEB = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelTubeRectangle = new System.Windows.Forms.Label();
            this.CB_color_ProfilUPE = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CB_color_TubeRectangle = new System.Windows.Forms.ComboBox();
            this.CB_color_ProfilIPE = new System.Windows.Forms.ComboBox();
            this.CB_color_ProfilHEA = new System.Windows.Forms.ComboBox();
            this.CB_color_TubeRond = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelTubeRond = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.textBoxNameT = new System.Windows.Forms.TextBox();
            this.labelT = new System.Windows.Forms.Label();
            this.comboBoxSeparateur = new System.Windows.Forms.ComboBox();
            this.labelSeparateur = new System.Windows.Forms.Label();
            this.labelLrectangle = new System.Windows.Forms.Label();
            this.labelLsquare = new System.Windows.Forms.Label();
            this.labelRound = new System.Windows.Forms.Label();
            this.labelRectangle = new System.Windows.Forms.Label();
            this.labelSquare = new System.Windows.Forms.Label();
            this.textBoxNameLrectangle = new System.Windows.Forms.TextBox();
            this.textBoxNameLsquare = new System.Windows.Forms.TextBox();
            this.textBoxNameRound = new System.Windows.Forms.TextBox();
            this.textBoxNameRectangle = new System.Windows.Forms.TextBox();
            this.textBoxNameSquare = new System.Windows.Forms.TextBox();
            this.groupBoxGravure.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxOutputFolder.SuspendLayout();
            this.groupBoxIdentification.SuspendLayout();
            this.groupBoxBom.SuspendLayout();
            this.groupBoxMiseBarre.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGravure
            // 
            this.groupBoxGravure.Controls.Add(this.textBoxProfondeur);
            this.groupBoxGravure.Controls.Add(this.checkBoxProfondeur);
            this.groupBoxGravure.Controls.Add(this.labelPolice);
            this.groupBoxGravure.Controls.Add(this.textBoxTaillePolice);
            this.groupBoxGravure.Controls.Add(this.PolicecomboBox);
            this.groupBoxGravure.Controls.Add(this.labelMarquage);
            this.groupBoxGravure.Location = new System.Drawing.Point(13, 301);
            this.groupBoxGravure.Name = "groupBoxGravure";
            this.groupBoxGravure.Size = new System.Drawing.Size(225, 166);
            this.groupBoxGravure.TabIndex = 11;
            this.groupBoxGravure.TabStop = false;
            this.groupBoxGravure.Text = "Divers";
            // 
            // textBoxProfondeur
            // 
            this.textBoxProfondeur.Location = new System.Drawing.Point(9, 134);
            this.textBoxProfondeur.Name = "textBoxProfondeur";
            this.textBoxProfondeur.Size = new System.Drawing.Size(72, 20);
            this.textBoxProfondeur.TabIndex = 19;
            // 
            // checkBoxProfondeur
            // 
            this.checkBoxProfondeur.AutoSize = true;
            this.checkBoxProfondeur.Location = new System.Drawing.Point(10, 111);
            this.checkBoxProfondeur.Name = "checkBoxProfondeur";
            this.checkBoxProfondeur.Size = new System.Drawing.Size(78, 17);
            this.checkBoxProfondeur.TabIndex = 18;
            this.checkBoxProfondeur.Text = "Profondeur";
            this.checkBoxProfondeur.UseVisualStyleBackColor = true;
            this.checkBoxProfondeur.CheckedChanged += new System.EventHandler(this.checkBoxProfondeur_CheckedChanged);
            // 
            // labelPolice
            // 
            this.labelPolice.AutoSize = true;
            this.labelPolice.Location = new System.Drawing.Point(6, 66);
            this.labelPolice.Name = "labelPolice";
            this.labelPolice.Size = new System.Drawing.Size(69, 13);
            this.labelPolice.TabIndex = 17;
            this.labelPolice.Text = "Taille police :";
            // 
            // textBoxTaillePolice
            // 
            this.textBoxTaillePolice.Location = new System.Drawing.Point(9, 84);
            this.textBoxTaillePolice.Name = "textBoxTaillePolice";
            this.textBoxTaillePolice.Size = new System.Drawing.Size(196, 20);
            this.textBoxTaillePolice.TabIndex = 6;
            // 
            // PolicecomboBox
            // 
            this.PolicecomboBox.FormattingEnabled = true;
            this.PolicecomboBox.Items.AddRange(new object[] {
            "Arial",
            "Gunplay",
            "1CamBam_Stick_1",
            "Stencil"});
            this.PolicecomboBox.Location = new System.Drawing.Point(9, 38);
            this.PolicecomboBox.Name = "PolicecomboBox";
            this.PolicecomboBox.Size = new System.Drawing.Size(196, 21);
            this.PolicecomboBox.TabIndex = 13;
            // 
            // labelMarquage
            // 
            this.labelMarquage.AutoSize = true;
            this.labelMarquage.Location = new System.Drawing.Point(9, 21);
            this.labelMarquage.Name = "labelMarquage";
            this.labelMarquage.Size = new System.Drawing.Size(92, 13);
            this.labelMarquage.TabIndex = 12;
            this.labelMarquage.Text = "Police marquage :";
            // 
            // cbLongueurNomIdentification
            // 
            this.cbLongueurNomIdentification.AutoSize = true;
            this.cbLongueurNomIdentification.Location = new System.Drawing.Point(9, 68);
            this.cbLongueurNomIdentification.Margin = new System.Windows.Forms.Padding(2);
            this.cbLongueurNomIdentification.Name = "cbLongueurNomIdentification";
            this.cbLongueurNomIdentification.Size = new System.Drawing.Size(111, 17);
            this.cbLongueurNomIdentification.TabIndex = 16;
            this.cbLongueurNomIdentification.Text = "Ajoute la longueur";
            this.cbLongueurNomIdentification.UseVisualStyleBackColor = true;
            // 
            // labelRenommer
            // 
            this.labelRenommer.AutoSize = true;
            this.labelRenommer.Location = new System.Drawing.Point(9, 22);
            this.labelRenommer.Name = "labelRenommer";
            this.labelRenommer.Size = new System.Drawing.Size(135, 13);
            this.labelRenommer.TabIndex = 15;
            this.labelRenommer.Text = "Nom lors de l\'identification :";
            // 
            // comboBoxRename
            // 
            this.comboBoxRename.FormattingEnabled = true;
            this.comboBoxRename.Location = new System.Drawing.Point(10, 42);
            this.comboBoxRename.Name = "comboBoxRename";
            this.comboBoxRename.Size = new System.Drawing.Size(196, 21);
            this.comboBoxRename.TabIndex = 14;
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.checkBoxKeepColorbody);
            this.groupBoxGeneral.Location = new System.Drawing.Point(13, 8);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Size = new System.Drawing.Size(519, 49);
            this.groupBoxGeneral.TabIndex = 13;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "Général";
            // 
            // checkBoxKeepColorbody
            // 
            this.checkBoxKeepColorbody.AutoSize = true;
            this.checkBoxKeepColorbody.Location = new System.Drawing.Point(13, 22);
            this.checkBoxKeepColorbody.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxKeepColorbody.Name = "checkBoxKeepColorbody";
            this.checkBoxKeepColorbody.Size = new System.Drawing.Size(169, 17);
            this.checkBoxKeepColorbody.TabIndex = 18;
            this.checkBoxKeepColorbody.Text = "Conserve la couleur des corps";
            this.checkBoxKeepColorbody.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(187, 774);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 13);
            this.label11.TabIndex = 34;
            this.label11.Text = "Profil :";
            this.label11.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 774);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Profil divers :";
            this.label1.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(74, 730);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Platine :";
            this.label4.Visible = false;
            // 
            // CB_color_plate
            // 
            this.CB_color_plate.FormattingEnabled = true;
            this.CB_color_plate.Location = new System.Drawing.Point(141, 730);
            this.CB_color_plate.Name = "CB_color_plate";
            this.CB_color_plate.Size = new System.Drawing.Size(189, 21);
            this.CB_color_plate.TabIndex = 5;
            this.CB_color_plate.Visible = false;
            // 
            // groupBoxOutputFolder
            // 
            this.groupBoxOutputFolder.Controls.Add(this.checkBoxSousDossier);
            this.groupBoxOutputFolder.Controls.Add(this.radioButtonExportSpecificPath);
            this.groupBoxOutputFolder.Controls.Add(this.radioButtonExportFilePath);
            this.groupBoxOutputFolder.Controls.Add(this.buttonBrowseSpecificPath);
            this.groupBoxOutputFolder.Controls.Add(this.SpecificPathTextBox);
            this.groupBoxOutputFolder.Location = new System.Drawing.Point(13, 571);
            this.groupBoxOutputFolder.Name = "groupBoxOutputFolder";
            this.groupBoxOutputFolder.Size = new System.Drawing.Size(523, 127);
            this.groupBoxOutputFolder.TabIndex = 14;
            this.groupBoxOutputFolder.TabStop = false;
            this.groupBoxOutputFolder.Text = "Output folder options";
            this.groupBoxOutputFolder.Visible = false;
            // 
            // checkBoxSousDossier
            // 
            this.checkBoxSousDossier.AutoSize = true;
            this.checkBoxSousDossier.Location = new System.Drawing.Point(13, 95);
            this.checkBoxSousDossier.Name = "checkBoxSousDossier";
            this.checkBoxSousDossier.Size = new System.Drawing.Size(127, 17);
            this.checkBoxSousDossier.TabIndex = 5;
            this.checkBoxSousDossier.Text = "Créer un sous dossier";
            this.checkBoxSousDossier.UseVisualStyleBackColor = true;
            // 
            // radioButtonExportSpecificPath
            // 
            this.radioButtonExportSpecificPath.AutoSize = true;
            this.radioButtonExportSpecificPath.Location = new System.Drawing.Point(13, 46);
            this.radioButtonExportSpecificPath.Name = "radioButtonExportSpecificPath";
            this.radioButtonExportSpecificPath.Size = new System.Drawing.Size(108, 17);
            this.radioButtonExportSpecificPath.TabIndex = 4;
            this.radioButtonExportSpecificPath.Text = "Choix du dossier :";
            this.radioButtonExportSpecificPath.UseVisualStyleBackColor = true;
            // 
            // radioButtonExportFilePath
            // 
            this.radioButtonExportFilePath.AutoSize = true;
            this.radioButtonExportFilePath.Checked = true;
            this.radioButtonExportFilePath.Location = new System.Drawing.Point(13, 23);
            this.radioButtonExportFilePath.Name = "radioButtonExportFilePath";
            this.radioButtonExportFilePath.Size = new System.Drawing.Size(106, 17);
            this.radioButtonExportFilePath.TabIndex = 3;
            this.radioButtonExportFilePath.TabStop = true;
            this.radioButtonExportFilePath.Text = "Chemin du fichier";
            this.radioButtonExportFilePath.UseVisualStyleBackColor = true;
            // 
            // buttonBrowseSpecificPath
            // 
            this.buttonBrowseSpecificPath.Location = new System.Drawing.Point(343, 69);
            this.buttonBrowseSpecificPath.Name = "buttonBrowseSpecificPath";
            this.buttonBrowseSpecificPath.Size = new System.Drawing.Size(44, 20);
            this.buttonBrowseSpecificPath.TabIndex = 2;
            this.buttonBrowseSpecificPath.Text = "...";
            this.buttonBrowseSpecificPath.UseVisualStyleBackColor = true;
            this.buttonBrowseSpecificPath.Click += new System.EventHandler(this.buttonBrowseSpecificPath_Click);
            // 
            // SpecificPathTextBox
            // 
            this.SpecificPathTextBox.Enabled = false;
            this.SpecificPathTextBox.Location = new System.Drawing.Point(13, 69);
            this.SpecificPathTextBox.Name = "SpecificPathTextBox";
            this.SpecificPathTextBox.Size = new System.Drawing.Size(324, 20);
            this.SpecificPathTextBox.TabIndex = 0;
            // 
            // groupBoxIdentification
            // 
            this.groupBoxIdentification.Controls.Add(this.cbLongueurNomIdentification);
            this.groupBoxIdentification.Controls.Add(this.comboBoxRename);
            this.groupBoxIdentification.Controls.Add(this.labelRenommer);
            this.groupBoxIdentification.Location = new System.Drawing.Point(13, 475);
            this.groupBoxIdentification.Name = "groupBoxIdentification";
            this.groupBoxIdentification.Size = new System.Drawing.Size(520, 90);
            this.groupBoxIdentification.TabIndex = 15;
            this.groupBoxIdentification.TabStop = false;
            this.groupBoxIdentification.Text = "Identification";
            // 
            // groupBoxBom
            // 
            this.groupBoxBom.Controls.Add(this.checkBoxAddOnlyTube);
            this.groupBoxBom.Location = new System.Drawing.Point(248, 301);
            this.groupBoxBom.Name = "groupBoxBom";
            this.groupBoxBom.Size = new System.Drawing.Size(285, 48);
            this.groupBoxBom.TabIndex = 16;
            this.groupBoxBom.TabStop = false;
            this.groupBoxBom.Text = "Bom";
            // 
            // checkBoxAddOnlyTube
            // 
            this.checkBoxAddOnlyTube.AutoSize = true;
            this.checkBoxAddOnlyTube.Location = new System.Drawing.Point(6, 21);
            this.checkBoxAddOnlyTube.Name = "checkBoxAddOnlyTube";
            this.checkBoxAddOnlyTube.Size = new System.Drawing.Size(75, 17);
            this.checkBoxAddOnlyTube.TabIndex = 20;
            this.checkBoxAddOnlyTube.Text = "Only Tube";
            this.checkBoxAddOnlyTube.UseVisualStyleBackColor = true;
            // 
            // groupBoxMiseBarre
            // 
            this.groupBoxMiseBarre.Controls.Add(this.labelLengthBarre);
            this.groupBoxMiseBarre.Controls.Add(this.textBoxLengthTube);
            this.groupBoxMiseBarre.Controls.Add(this.labelCutTube);
            this.groupBoxMiseBarre.Controls.Add(this.textBoxCutTube);
            this.groupBoxMiseBarre.Controls.Add(this.labelDepartTube);
            this.groupBoxMiseBarre.Controls.Add(this.textBoxCutStartTube);
            this.groupBoxMiseBarre.Location = new System.Drawing.Point(248, 355);
            this.groupBoxMiseBarre.Name = "groupBoxMiseBarre";
            this.groupBoxMiseBarre.Size = new System.Drawing.Size(284, 111);
            this.groupBoxMiseBarre.TabIndex = 18;
            this.groupBoxMiseBarre.TabStop = false;
            this.groupBoxMiseBarre.Text = "Mise en barre";
            // 
            // labelLengthBarre
            // 
            this.labelLengthBarre.AutoSize = true;
            this.labelLengthBarre.Location = new System.Drawing.Point(6, 78);
            this.labelLengthBarre.Name = "labelLengthBarre";
            this.labelLengthBarre.Size = new System.Drawing.Size(40, 13);
            this.labelLengthBarre.TabIndex = 5;
            this.labelLengthBarre.Text = "Length";
            // 
            // textBoxLengthTube
            // 
            this.textBoxLengthTube.Location = new System.Drawing.Point(115, 74);
            this.textBoxLengthTube.Name = "textBoxLengthTube";
            this.textBoxLengthTube.Size = new System.Drawing.Size(100, 20);
            this.textBoxLengthTube.TabIndex = 4;
            // 
            // labelCutTube
            // 
            this.labelCutTube.AutoSize = true;
            this.labelCutTube.Location = new System.Drawing.Point(6, 53);
            this.labelCutTube.Name = "labelCutTube";
            this.labelCutTube.Size = new System.Drawing.Size(23, 13);
            this.labelCutTube.TabIndex = 3;
            this.labelCutTube.Text = "Cut";
            // 
            // textBoxCutTube
            // 
            this.textBoxCutTube.Location = new System.Drawing.Point(115, 49);
            this.textBoxCutTube.Name = "textBoxCutTube";
            this.textBoxCutTube.Size = new System.Drawing.Size(100, 20);
            this.textBoxCutTube.TabIndex = 2;
            // 
            // labelDepartTube
            // 
            this.labelDepartTube.AutoSize = true;
            this.labelDepartTube.Location = new System.Drawing.Point(6, 28);
            this.labelDepartTube.Name = "labelDepartTube";
            this.labelDepartTube.Size = new System.Drawing.Size(72, 13);
            this.labelDepartTube.TabIndex = 1;
            this.labelDepartTube.Text = "Start/End Cut";
            // 
            // textBoxCutStartTube
            // 
            this.textBoxCutStartTube.Location = new System.Drawing.Point(115, 24);
            this.textBoxCutStartTube.Name = "textBoxCutStartTube";
            this.textBoxCutStartTube.Size = new System.Drawing.Size(100, 20);
            this.textBoxCutStartTube.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(13, 63);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(523, 232);
            this.tabControl1.TabIndex = 19;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.CB_color_ProfilLrect);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.CB_color_ProfilL);
            this.tabPage1.Controls.Add(this.CB_color_ProfilT);
            this.tabPage1.Controls.Add(this.labelProfilT);
            this.tabPage1.Controls.Add(this.CB_color);
            this.tabPage1.Controls.Add(this.CB_color_ProfilUPN);
            this.tabPage1.Controls.Add(this.CB_color_ProfilIPN);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.labelTubeProfilHEB);
            this.tabPage1.Controls.Add(this.labelTube);
            this.tabPage1.Controls.Add(this.CB_color_ProfilHEB);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.labelTubeRectangle);
            this.tabPage1.Controls.Add(this.CB_color_ProfilUPE);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.CB_color_TubeRectangle);
            this.tabPage1.Controls.Add(this.CB_color_ProfilIPE);
            this.tabPage1.Controls.Add(this.CB_color_ProfilHEA);
            this.tabPage1.Controls.Add(this.CB_color_TubeRond);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.labelTubeRond);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(515, 206);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Dossier";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // CB_color_ProfilLrect
            // 
            this.CB_color_ProfilLrect.FormattingEnabled = true;
            this.CB_color_ProfilLrect.Location = new System.Drawing.Point(339, 173);
            this.CB_color_ProfilLrect.Name = "CB_color_ProfilLrect";
            this.CB_color_ProfilLrect.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilLrect.TabIndex = 60;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(276, 177);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 59;
            this.label3.Text = "Profil Lrect";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 177);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 58;
            this.label2.Text = "Profil L";
            // 
            // CB_color_ProfilL
            // 
            this.CB_color_ProfilL.FormattingEnabled = true;
            this.CB_color_ProfilL.Location = new System.Drawing.Point(104, 173);
            this.CB_color_ProfilL.Name = "CB_color_ProfilL";
            this.CB_color_ProfilL.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilL.TabIndex = 57;
            // 
            // CB_color_ProfilT
            // 
            this.CB_color_ProfilT.FormattingEnabled = true;
            this.CB_color_ProfilT.Location = new System.Drawing.Point(340, 138);
            this.CB_color_ProfilT.Name = "CB_color_ProfilT";
            this.CB_color_ProfilT.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilT.TabIndex = 56;
            // 
            // labelProfilT
            // 
            this.labelProfilT.AutoSize = true;
            this.labelProfilT.Location = new System.Drawing.Point(277, 142);
            this.labelProfilT.Name = "labelProfilT";
            this.labelProfilT.Size = new System.Drawing.Size(40, 13);
            this.labelProfilT.TabIndex = 55;
            this.labelProfilT.Text = "Profil T";
            // 
            // CB_color
            // 
            this.CB_color.FormattingEnabled = true;
            this.CB_color.Location = new System.Drawing.Point(104, 10);
            this.CB_color.Name = "CB_color";
            this.CB_color.Size = new System.Drawing.Size(153, 21);
            this.CB_color.TabIndex = 37;
            // 
            // CB_color_ProfilUPN
            // 
            this.CB_color_ProfilUPN.FormattingEnabled = true;
            this.CB_color_ProfilUPN.Location = new System.Drawing.Point(340, 74);
            this.CB_color_ProfilUPN.Name = "CB_color_ProfilUPN";
            this.CB_color_ProfilUPN.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilUPN.TabIndex = 50;
            // 
            // CB_color_ProfilIPN
            // 
            this.CB_color_ProfilIPN.FormattingEnabled = true;
            this.CB_color_ProfilIPN.Location = new System.Drawing.Point(340, 10);
            this.CB_color_ProfilIPN.Name = "CB_color_ProfilIPN";
            this.CB_color_ProfilIPN.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilIPN.TabIndex = 54;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(277, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 49;
            this.label7.Text = "Profil UPN";
            // 
            // labelTubeProfilHEB
            // 
            this.labelTubeProfilHEB.AutoSize = true;
            this.labelTubeProfilHEB.Location = new System.Drawing.Point(9, 142);
            this.labelTubeProfilHEB.Name = "labelTubeProfilHEB";
            this.labelTubeProfilHEB.Size = new System.Drawing.Size(55, 13);
            this.labelTubeProfilHEB.TabIndex = 44;
            this.labelTubeProfilHEB.Text = "Profil HEB";
            // 
            // labelTube
            // 
            this.labelTube.AutoSize = true;
            this.labelTube.Location = new System.Drawing.Point(9, 14);
            this.labelTube.Name = "labelTube";
            this.labelTube.Size = new System.Drawing.Size(65, 13);
            this.labelTube.TabIndex = 38;
            this.labelTube.Text = "Tube carré :";
            // 
            // CB_color_ProfilHEB
            // 
            this.CB_color_ProfilHEB.FormattingEnabled = true;
            this.CB_color_ProfilHEB.Location = new System.Drawing.Point(104, 138);
            this.CB_color_ProfilHEB.Name = "CB_color_ProfilHEB";
            this.CB_color_ProfilHEB.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilHEB.TabIndex = 43;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(277, 110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 48;
            this.label8.Text = "Profil UPE";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(277, 14);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 13);
            this.label9.TabIndex = 53;
            this.label9.Text = "Profil IPN";
            // 
            // labelTubeRectangle
            // 
            this.labelTubeRectangle.AutoSize = true;
            this.labelTubeRectangle.Location = new System.Drawing.Point(9, 46);
            this.labelTubeRectangle.Name = "labelTubeRectangle";
            this.labelTubeRectangle.Size = new System.Drawing.Size(90, 13);
            this.labelTubeRectangle.TabIndex = 41;
            this.labelTubeRectangle.Text = "Tube Rectangle :";
            // 
            // CB_color_ProfilUPE
            // 
            this.CB_color_ProfilUPE.FormattingEnabled = true;
            this.CB_color_ProfilUPE.Location = new System.Drawing.Point(340, 106);
            this.CB_color_ProfilUPE.Name = "CB_color_ProfilUPE";
            this.CB_color_ProfilUPE.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilUPE.TabIndex = 47;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(277, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 52;
            this.label10.Text = "Profil IPE";
            // 
            // CB_color_TubeRectangle
            // 
            this.CB_color_TubeRectangle.FormattingEnabled = true;
            this.CB_color_TubeRectangle.Location = new System.Drawing.Point(104, 42);
            this.CB_color_TubeRectangle.Name = "CB_color_TubeRectangle";
            this.CB_color_TubeRectangle.Size = new System.Drawing.Size(153, 21);
            this.CB_color_TubeRectangle.TabIndex = 42;
            // 
            // CB_color_ProfilIPE
            // 
            this.CB_color_ProfilIPE.FormattingEnabled = true;
            this.CB_color_ProfilIPE.Location = new System.Drawing.Point(340, 42);
            this.CB_color_ProfilIPE.Name = "CB_color_ProfilIPE";
            this.CB_color_ProfilIPE.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilIPE.TabIndex = 51;
            // 
            // CB_color_ProfilHEA
            // 
            this.CB_color_ProfilHEA.FormattingEnabled = true;
            this.CB_color_ProfilHEA.Location = new System.Drawing.Point(104, 106);
            this.CB_color_ProfilHEA.Name = "CB_color_ProfilHEA";
            this.CB_color_ProfilHEA.Size = new System.Drawing.Size(153, 21);
            this.CB_color_ProfilHEA.TabIndex = 46;
            // 
            // CB_color_TubeRond
            // 
            this.CB_color_TubeRond.FormattingEnabled = true;
            this.CB_color_TubeRond.Location = new System.Drawing.Point(104, 74);
            this.CB_color_TubeRond.Name = "CB_color_TubeRond";
            this.CB_color_TubeRond.Size = new System.Drawing.Size(153, 21);
            this.CB_color_TubeRond.TabIndex = 40;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 45;
            this.label6.Text = "Profil HEA";
            // 
            // labelTubeRond
            // 
            this.labelTubeRond.AutoSize = true;
            this.labelTubeRond.Location = new System.Drawing.Point(9, 78);
            this.labelTubeRond.Name = "labelTubeRond";
            this.labelTubeRond.Size = new System.Drawing.Size(62, 13);
            this.labelTubeRond.TabIndex = 39;
            this.labelTubeRond.Text = "Tube rond :";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.textBoxNameT);
            this.tabPage2.Controls.Add(this.labelT);
            this.tabPage2.Controls.Add(this.comboBoxSeparateur);
            this.tabPage2.Controls.Add(this.labelSeparateur);
            this.tabPage2.Controls.Add(this.labelLrectangle);
            this.tabPage2.Controls.Add(this.labelLsquare);
            this.tabPage2.Controls.Add(this.labelRound);
            this.tabPage2.Controls.Add(this.labelRectangle);
            this.tabPage2.Controls.Add(this.labelSquare);
            this.tabPage2.Controls.Add(this.textBoxNameLrectangle);
            this.tabPage2.Controls.Add(this.textBoxNameLsquare);
            this.tabPage2.Controls.Add(this.textBoxNameRound);
            this.tabPage2.Controls.Add(this.textBoxNameRectangle);
            this.tabPage2.Controls.Add(this.textBoxNameSquare);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(515, 206);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Name";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // textBoxNameT
            // 
            this.textBoxNameT.Location = new System.Drawing.Point(103, 176);
            this.textBoxNameT.Name = "textBoxNameT";
            this.textBoxNameT.Size = new System.Drawing.Size(114, 20);
            this.textBoxNameT.TabIndex = 39;
            // 
            // labelT
            // 
            this.labelT.AutoSize = true;
            this.labelT.Location = new System.Drawing.Point(12, 179);
            this.labelT.Name = "labelT";
            this.labelT.Size = new System.Drawing.Size(20, 13);
            this.labelT.TabIndex = 38;
            this.labelT.Text = "T :";
            // 
            // comboBoxSeparateur
            // 
            this.comboBoxSeparateur.FormattingEnabled = true;
            this.comboBoxSeparateur.Location = new System.Drawing.Point(328, 10);
            this.comboBoxSeparateur.Name = "comboBoxSeparateur";
            this.comboBoxSeparateur.Size = new System.Drawing.Size(54, 21);
            this.comboBoxSeparateur.TabIndex = 36;
            // 
            // labelSeparateur
            // 
            this.labelSeparateur.AutoSize = true;
            this.labelSeparateur.Location = new System.Drawing.Point(12, 13);
            this.labelSeparateur.Name = "labelSeparateur";
            this.labelSeparateur.Size = new System.Drawing.Size(295, 13);
            this.labelSeparateur.TabIndex = 37;
            this.labelSeparateur.Text = "Séparateur entre nom et dimension profil (redémarrage requis)";
            // 
            // labelLrectangle
            // 
            this.labelLrectangle.AutoSize = true;
            this.labelLrectangle.Location = new System.Drawing.Point(12, 149);
            this.labelLrectangle.Name = "labelLrectangle";
            this.labelLrectangle.Size = new System.Drawing.Size(66, 13);
            this.labelLrectangle.TabIndex = 35;
            this.labelLrectangle.Text = "L rectangle :";
            // 
            // labelLsquare
            // 
            this.labelLsquare.AutoSize = true;
            this.labelLsquare.Location = new System.Drawing.Point(12, 122);
            this.labelLsquare.Name = "labelLsquare";
            this.labelLsquare.Size = new System.Drawing.Size(46, 13);
            this.labelLsquare.TabIndex = 34;
            this.labelLsquare.Text = "L carré :";
            // 
            // labelRound
            // 
            this.labelRound.AutoSize = true;
            this.labelRound.Location = new System.Drawing.Point(12, 97);
            this.labelRound.Name = "labelRound";
            this.labelRound.Size = new System.Drawing.Size(67, 13);
            this.labelRound.TabIndex = 33;
            this.labelRound.Text = "Tube Rond :";
            // 
            // labelRectangle
            // 
            this.labelRectangle.AutoSize = true;
            this.labelRectangle.Location = new System.Drawing.Point(12, 71);
            this.labelRectangle.Name = "labelRectangle";
            this.labelRectangle.Size = new System.Drawing.Size(85, 13);
            this.labelRectangle.TabIndex = 32;
            this.labelRectangle.Text = "Tube rectangle :";
            // 
            // labelSquare
            // 
            this.labelSquare.AutoSize = true;
            this.labelSquare.Location = new System.Drawing.Point(12, 45);
            this.labelSquare.Name = "labelSquare";
            this.labelSquare.Size = new System.Drawing.Size(65, 13);
            this.labelSquare.TabIndex = 9;
            this.labelSquare.Text = "Tube carré :";
            // 
            // textBoxNameLrectangle
            // 
            this.textBoxNameLrectangle.Location = new System.Drawing.Point(103, 146);
            this.textBoxNameLrectangle.Name = "textBoxNameLrectangle";
            this.textBoxNameLrectangle.Size = new System.Drawing.Size(114, 20);
            this.textBoxNameLrectangle.TabIndex = 31;
            // 
            // textBoxNameLsquare
            // 
            this.textBoxNameLsquare.Location = new System.Drawing.Point(103, 120);
            this.textBoxNameLsquare.Name = "textBoxNameLsquare";
            this.textBoxNameLsquare.Size = new System.Drawing.Size(114, 20);
            this.textBoxNameLsquare.TabIndex = 30;
            // 
            // textBoxNameRound
            // 
            this.textBoxNameRound.Location = new System.Drawing.Point(103, 94);
            this.textBoxNameRound.Name = "textBoxNameRound";
            this.textBoxNameRound.Size = new System.Drawing.Size(114, 20);
            this.textBoxNameRound.TabIndex = 29;
            // 
            // textBoxNameRectangle
            // 
            this.textBoxNameRectangle.Location = new System.Drawing.Point(103, 68);
            this.textBoxNameRectangle.Name = "textBoxNameRectangle";
            this.textBoxNameRectangle.Size = new System.Drawing.Size(114, 20);
            this.textBoxNameRectangle.TabIndex = 28;
            // 
            // textBoxNameSquare
            // 
            this.textBoxNameSquare.Location = new System.Drawing.Point(103, 42);
            this.textBoxNameSquare.Name = "textBoxNameSquare";
            this.textBoxNameSquare.Size = new System.Drawing.Size(114, 20);
            this.textBoxNameSquare.TabIndex = 27;
            // 
            // WeldmentsOptionsPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBoxMiseBarre);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.groupBoxBom);
            this.Controls.Add(this.groupBoxIdentification);
            this.Controls.Add(this.groupBoxOutputFolder);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxGravure);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.CB_color_plate);
            this.Name = "WeldmentsOptionsPageControl";
            this.Size = new System.Drawing.Size(640, 811);
            this.Load += new System.EventHandler(this.WeldmentsOptionsPageControl_Load);
            this.groupBoxGravure.ResumeLayout(false);
            this.groupBoxGravure.PerformLayout();
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxOutputFolder.ResumeLayout(false);
            this.groupBoxOutputFolder.PerformLayout();
            this.groupBoxIdentification.ResumeLayout(false);
            this.groupBoxIdentification.PerformLayout();
            this.groupBoxBom.ResumeLayout(false);
            this.groupBoxBom.PerformLayout();
            this.groupBoxMiseBarre.ResumeLayout(false);
            this.groupBoxMiseBarre.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
