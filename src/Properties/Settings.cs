/*
 * Holds the add-in's application settings behind one shared Default instance, which the tube
 * identification code reads to get its profile label.
 */
namespace SpaceClaim.Api.V22.Examples.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator"+
        "", "17.0.1.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Built once and wrapped by Synchronized, so every reader of Default sees the same object
        /// and its property access is serialized across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color CB_colorText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorText"]));
            }
            set {
                this["CB_colorText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightBlue")]
        public global::System.Drawing.Color CB_colorTubeRondText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorTubeRondText"]));
            }
            set {
                this["CB_colorTubeRondText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGreen")]
        public global::System.Drawing.Color CB_colorTubeRectangleText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorTubeRectangleText"]));
            }
            set {
                this["CB_colorTubeRectangleText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color CB_colorProfilText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilText"]));
            }
            set {
                this["CB_colorProfilText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSteelBlue")]
        public global::System.Drawing.Color CB_colorProfilDiversText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilDiversText"]));
            }
            set {
                this["CB_colorProfilDiversText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightYellow")]
        public global::System.Drawing.Color CB_colorProfilHEAText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilHEAText"]));
            }
            set {
                this["CB_colorProfilHEAText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightPink")]
        public global::System.Drawing.Color CB_colorProfilHEBText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilHEBText"]));
            }
            set {
                this["CB_colorProfilHEBText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightCyan")]
        public global::System.Drawing.Color CB_colorProfilUPEText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilUPEText"]));
            }
            set {
                this["CB_colorProfilUPEText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightCoral")]
        public global::System.Drawing.Color CB_colorProfilUPNText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilUPNText"]));
            }
            set {
                this["CB_colorProfilUPNText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSalmon")]
        public global::System.Drawing.Color CB_colorProfilIPEText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilIPEText"]));
            }
            set {
                this["CB_colorProfilIPEText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IndianRed")]
        public global::System.Drawing.Color CB_colorProfilIPNText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilIPNText"]));
            }
            set {
                this["CB_colorProfilIPNText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkGreen")]
        public global::System.Drawing.Color CB_colorProfilTText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilTText"]));
            }
            set {
                this["CB_colorProfilTText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkBlue")]
        public global::System.Drawing.Color CB_colorProfilLText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilLText"]));
            }
            set {
                this["CB_colorProfilLText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkRed")]
        public global::System.Drawing.Color CB_colorProfilLrectText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilLrectText"]));
            }
            set {
                this["CB_colorProfilLrectText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkBlue")]
        public global::System.Drawing.Color CB_colorProfilCorniereText {
            get {
                return ((global::System.Drawing.Color)(this["CB_colorProfilCorniereText"]));
            }
            set {
                this["CB_colorProfilCorniereText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color CB_color_sheetText {
            get {
                return ((global::System.Drawing.Color)(this["CB_color_sheetText"]));
            }
            set {
                this["CB_color_sheetText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public string CB_color_plateText {
            get {
                return ((string)(this["CB_color_plateText"]));
            }
            set {
                this["CB_color_plateText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial")]
        public string PoliceMarquage {
            get {
                return ((string)(this["PoliceMarquage"]));
            }
            set {
                this["PoliceMarquage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public string TaillePolice {
            get {
                return ((string)(this["TaillePolice"]));
            }
            set {
                this["TaillePolice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBoxProfondeur {
            get {
                return ((bool)(this["checkBoxProfondeur"]));
            }
            set {
                this["checkBoxProfondeur"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public string textBoxProfondeur {
            get {
                return ((string)(this["textBoxProfondeur"]));
            }
            set {
                this["textBoxProfondeur"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Renommer")]
        public string comboBoxRenameText {
            get {
                return ((string)(this["comboBoxRenameText"]));
            }
            set {
                this["comboBoxRenameText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool cbLongueurNomIdentification {
            get {
                return ((bool)(this["cbLongueurNomIdentification"]));
            }
            set {
                this["cbLongueurNomIdentification"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("_")]
        public string comboBoxSeparateur {
            get {
                return ((string)(this["comboBoxSeparateur"]));
            }
            set {
                this["comboBoxSeparateur"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBoxKeepColorbody {
            get {
                return ((bool)(this["checkBoxKeepColorbody"]));
            }
            set {
                this["checkBoxKeepColorbody"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RadioButtonFilePath {
            get {
                return ((bool)(this["RadioButtonFilePath"]));
            }
            set {
                this["RadioButtonFilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RadioButtonSpecificPath {
            get {
                return ((bool)(this["RadioButtonSpecificPath"]));
            }
            set {
                this["RadioButtonSpecificPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/tmp")]
        public string SpecificPath {
            get {
                return ((string)(this["SpecificPath"]));
            }
            set {
                this["SpecificPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SousDossier {
            get {
                return ((bool)(this["SousDossier"]));
            }
            set {
                this["SousDossier"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool checkBoxAddOnlyTube {
            get {
                return ((bool)(this["checkBoxAddOnlyTube"]));
            }
            set {
                this["checkBoxAddOnlyTube"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6000")]
        public string textBoxLengthTube {
            get {
                return ((string)(this["textBoxLengthTube"]));
            }
            set {
                this["textBoxLengthTube"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public string textBoxCutStartTube {
            get {
                return ((string)(this["textBoxCutStartTube"]));
            }
            set {
                this["textBoxCutStartTube"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public string textBoxCutTube {
            get {
                return ((string)(this["textBoxCutTube"]));
            }
            set {
                this["textBoxCutTube"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tube carré")]
        public string profilname_squaretube {
            get {
                return ((string)(this["profilname_squaretube"]));
            }
            set {
                this["profilname_squaretube"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tube rectangle")]
        public string profilname_rectangletube {
            get {
                return ((string)(this["profilname_rectangletube"]));
            }
            set {
                this["profilname_rectangletube"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tube rond")]
        public string profilname_roundtube {
            get {
                return ((string)(this["profilname_roundtube"]));
            }
            set {
                this["profilname_roundtube"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cornière carré")]
        public string profilname_L {
            get {
                return ((string)(this["profilname_L"]));
            }
            set {
                this["profilname_L"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cornière rectangle")]
        public string profilname_Lrectangle {
            get {
                return ((string)(this["profilname_Lrectangle"]));
            }
            set {
                this["profilname_Lrectangle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("T")]
        public string profilname_T {
            get {
                return ((string)(this["profilname_T"]));
            }
            set {
                this["profilname_T"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/tmp/")]
        public string pathScript {
            get {
                return ((string)(this["pathScript"]));
            }
            set {
                this["pathScript"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tube_v25r1")]
        public string nameAddin {
            get {
                return ((string)(this["nameAddin"]));
            }
            set {
                this["nameAddin"] = value;
            }
        }
        
        /// <summary>
        /// Gives every setting its current value before it is written, as Mono's provider writes a setting
        /// that was never read or assigned as an empty value.
        /// </summary>
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.OnSettingsSaving(sender, e);
        }
    }
}
