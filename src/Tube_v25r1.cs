/*
 * Entry point of the add-in, which registers its commands and extensions with the host and
 * supplies the ribbon layout from a resource. Connect journals the two ribbon tabs as
 * auto-loading. Initialize first initializes each capsule in the shared capsules array, then
 * registers the options page, the selection handlers, the property displays and the sheet-metal
 * form handlers. Two nested selection handlers widen a selected bend or form to siblings under the
 * same parent, matched by inner radius or by runtime type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Linq;
using System.Security.Cryptography;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Unsupported;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.AddInLibrary;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using Excel = Microsoft.Office.Interop.Excel;

using Plane = SpaceClaim.Api.V22.Geometry.Plane;
using System.Net.NetworkInformation;
using System.Xml.XPath;

namespace SpaceClaim.Api.V22.Examples {
    /// <summary>
    /// Lifecycle comes from Connect and Disconnect, commands from Initialize, and the ribbon from
    /// GetCustomUI.
    /// </summary>
    public class Tube_v25r1 : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility {

        public bool Connect() {

            // Both ribbon tab ids are journaled as auto-loading with the same manifest resource;
            // returning true reports a successful connection.
            Unsupported.JournalMethods.RecordAutoLoadAddIn("Tube_v25r1.RibbonTab", Examples.Properties.Resources.AddInManifestInfo);
            Unsupported.JournalMethods.RecordAutoLoadAddIn("Tube_v25r1.RibbonBetaTab", Examples.Properties.Resources.AddInManifestInfo);
            return true;
        }

        /// <summary>
        /// Nothing is released on disconnect.
        /// </summary>
        public void Disconnect() {
        }

        /// <summary>
        /// Plain CommandCapsule entries only give an id and a text to tabs, groups, labels and
        /// fields, while the typed capsules carry their own command behaviour. Only capsules listed
        /// here are initialized, so a new command must be added to this array. The three
        /// GoussetSimple entries reuse the Gousset text resources.
        /// </summary>
        readonly CommandCapsule[] capsules = {
            new CommandCapsule("Tube_v25r1.RibbonTab", Examples.Properties.Resources.RibbonTabText),
            new CommandCapsule("Tube_v25r1.RibbonBetaTab", Examples.Properties.Resources.RibbonBetaTabText),
            new CommandCapsule("Tube_v25r1.PartGroup", Examples.Properties.Resources.PartGroupText),
            new CommandCapsule("Tube_v25r1.PathGroup", Examples.Properties.Resources.PathGroupText),
            new CommandCapsule("Tube_v25r1.Layer", Examples.Properties.Resources.LayerText),
            new CommandCapsule("Tube_v25r1.Divers", Examples.Properties.Resources.DiversText),
            new CommandCapsule("Tube_v25r1.Suppress", Examples.Properties.Resources.SuppressText),
            new CommandCapsule("Tube_v25r1.OpenTab", Examples.Properties.Resources.OpenSTEPtabText),
            new CommandCapsule("Tube_v25r1.MoveTab", Examples.Properties.Resources.MoveTabText),
            new CommandCapsule("Tube_v25r1.GoussetLongueurText", Examples.Properties.Resources.GoussetLongueurText),
            new CommandCapsule("Tube_v25r1.GoussetLongueur2Text", Examples.Properties.Resources.GoussetLongueur2Text),
            new CommandCapsule("Tube_v25r1.GoussetEpText", Examples.Properties.Resources.GoussetEpText),
            new CommandCapsule("Tube_v25r1.GoussetSimpleLongueurText", Examples.Properties.Resources.GoussetLongueurText),
            new CommandCapsule("Tube_v25r1.GoussetSimpleLongueur2Text", Examples.Properties.Resources.GoussetLongueur2Text),
            new CommandCapsule("Tube_v25r1.GoussetSimpleEpText", Examples.Properties.Resources.GoussetEpText),
            new CommandCapsule("Tube_v25r1.GoussetPlatLongueurText", Examples.Properties.Resources.GoussetPlatLongueurText),
            new CommandCapsule("Tube_v25r1.GoussetPlatLongueur2Text", Examples.Properties.Resources.GoussetPlatLongueur2Text),
            new CommandCapsule("Tube_v25r1.GoussetPlatEpText", Examples.Properties.Resources.GoussetPlatEpText),
            new CommandCapsule("Tube_v25r1.GoussetPlatChanfreinText", Examples.Properties.Resources.GoussetPlatChanfreinText),
            new CommandCapsule("Tube_v25r1.GoussetPlatRetourText", Examples.Properties.Resources.GoussetPlatRetourText),
            new CommandCapsule("Tube_v25r1.EmboutSimpleEpText", Examples.Properties.Resources.EmboutSimpleEpText),
            new CommandCapsule("Tube_v25r1.EmboutSimpleGapText", Examples.Properties.Resources.EmboutSimpleGapText),
            new CommandCapsule("Tube_v25r1.EmboutSimpleRoundText", Examples.Properties.Resources.EmboutSimpleRoundText),
            new CommandCapsule("Tube_v25r1.EmboutRondEpText", Examples.Properties.Resources.EmboutRondEpText),
            new CommandCapsule("Tube_v25r1.EmboutRondGapText", Examples.Properties.Resources.EmboutRondGapText),
            new CommandCapsule("Tube_v25r1.TenonLongueurText", Examples.Properties.Resources.TenonLongueurText),
            new CommandCapsule("Tube_v25r1.OrientationTab", Examples.Properties.Resources.OrientationTab),
            new CommandCapsule("Tube_v25r1.ConnectionTab", Examples.Properties.Resources.ConnectionTab),
            new CommandCapsule("Tube_v25r1.BomTab", Examples.Properties.Resources.BomTabText),
            new CommandCapsule("Tube_v25r1.checkBox1", Examples.Properties.Resources.checkBox1Text),
            new CommandCapsule("Tube_v25r1.label1", Examples.Properties.Resources.label1Text),
            new CommandCapsule("Tube_v25r1.label2", Examples.Properties.Resources.groupBoxColorText),
            new CommandCapsule("Tube_v25r1.Width", Examples.Properties.Resources.WidthText),
            new CommandCapsule("Tube_v25r1.Height", Examples.Properties.Resources.HeightText),
            new CommandCapsule("Tube_v25r1.AddHole", Examples.Properties.Resources.AddHoleText),
            new CommandCapsule("Tube_v25r1.AddRound", Examples.Properties.Resources.AddRoundText),
            new CommandCapsule("Tube_v25r1.CroquageNB", Examples.Properties.Resources.CroquageNBText),
            new CommandCapsule("Tube_v25r1.CroquageGap", Examples.Properties.Resources.CroquageGapText),
            new CommandCapsule("Tube_v25r1.Color", Examples.Properties.Resources.Color),
            new CommandCapsule("Tube_v25r1.Qty", Examples.Properties.Resources.QtyText),
            new CommandCapsule("Tube_v25r1.Infos", Examples.Properties.Resources.InfosText),
            new CommandCapsule("Tube_v25r1.Identification", Examples.Properties.Resources.IdentificationText),
            new CommandCapsule("Tube_v25r1.Gravure", Examples.Properties.Resources.Gravure),
            new CommandCapsule("Tube_v25r1.PiquageTab", Examples.Properties.Resources.PiquageTabText),
            new CommandCapsule("Tube_v25r1.TenonTab", Examples.Properties.Resources.TenonTabText),
            new CommandCapsule("Tube_v25r1.RepairTab", Examples.Properties.Resources.RepairTabText),
            new CommandCapsule("Tube_v25r1.LongueurText", Examples.Properties.Resources.LongueurText),
            new CommandCapsule("Tube_v25r1.Gap", Examples.Properties.Resources.GapText),
            new CommandCapsule("Tube_v25r1.GapPlane", Examples.Properties.Resources.GapPlaneText),
            new CommandCapsule("Tube_v25r1.GapRound", Examples.Properties.Resources.GapRoundText),
            new OpenSTEPCapsule(),
            new BreakStructureCapsule(),
            new ClassifyScriptCapsule(),
            new MoveToLayerDiversCapsule(),
            new MoveToLayerSheetMetalCapsule(),
            new MoveToLayerTubeCapsule(),
            new MoveToLayer0Capsule(),
            new MoveAllToLayer0Capsule(),
            new CopyEdgesCapsule(),
            new LayerCurveCapsule(),
            new SuppressColorCapsule(),
            new BomAllCapsule(),
            new CreateTableCapsule(),
            new CreateTableOnlyTubeCapsule(),
            new CreateTableAllCompCapsule(),
            new ExportExcelSimpleCapsule(),
            new activationCapsule(),
            new CreateStructureCapsule(),
            new IdentifyCCapsule(),
            new IdentifyBodyCompCapsule(),
            new IdentifyBodyCapsule(),
            new NomenclaturePartWeldmentCCapsule(),
            new IdentifySameTubeCompCapsule(),
            new IdentifySameTubeCompPlacementCapsule(),
            new WeldmentQtyCapsule(),
            new WeldmentQtySimpleCapsule(),
            new DeleteCustomPropertiesCapsule(),
            new RemoveEmptyLayerCapsule(),
            new CreateTableQtyStructureCapsule(),
            new WeldmentQtyNameCapsule(),
            new WeldmentQtyPropCapsule(),
            new CreateStructureScriptCapsule(),
            new TenonTubeCapsule(),
            new TenonTubeValidateCapsule(),
            new SheetMetalQty5Capsule(),
            new RapportTubeCapsule(),
            new CreateGravureCapsule(),
            new PerimeterTubeCapsule(),
            new ExportExcelPerimeterCapsule(),
            new DeleteNameComponentCapsule(),
            new BreakStructureAllNoPlacementCapsule(),
            new BreakStructureCCapsule(),
            new CreateGravureTransformToMasterCapsule(),
            new HoleCapsule(),
            new GravureNoteAllCapsule(),
            new GravureNoteRoundCapsule(),
            new GravureNotePlaneCapsule(),
            new CoordCapsule(),
            new export_tube_iges_1Capsule(),
            new export_tube_step_1Capsule(),
            new RandomColorCapsule(),
            new CreateBomCapsule(),
            new CreateQTYCapsule(),
            new CheckLinkAddQtyCapsule(),
            new CreateGravureOptionsCapsule(),
            new CreateGravureOptionsValidateCapsule(),
            new DeleteSuffixComponentCapsule(),
            new GetColorNameCapsule(),
            new ClassifyScriptLayerOffCapsule(),
            new ClassifyManualCapsule(),
            new SuppressClassifyCapsule(),
            new MoveToLayerTubeCarreCapsule(),
            new ClassifyManualEdgeCapsule(),
            new CreateBomDefaultCapsule(),
            new ExportExcelOnlyTubeCapsule(),
            new MiseEnBarreCapsule(),
            new MiseEnBarreProfilCapsule(),
            new JunctionPiquageOptionsCapsule(),
            new JunctionPiquageOptionsValidateCapsule(),
            new SubtractPiquagePointeCapsule(),
            new SubtractPiquageRoundCapsule(),
            new PiquageSmallTubeDrawCapsule(),
            new SubtractPiquageSelectionCapsule(),
            new PiquageSharpToRoundCapsule(),
            new PiquageInclineCapsule(),
            new PiquageInclineValidateCapsule(),
            new CreateGravureTransformToMasterNoSelectionCapsule(),
            new DeleteColorLayerCapsule(),
            new GravureNotePlaneOptionsCapsule()
        };

        public void Initialize() {
            // Capsules are initialized in array order, before any other extension is added.
            foreach (var capsule in capsules)
                capsule.Initialize();

            // Each extension below is registered once, as a single instance.
            Application.AddOptionsPage(new WeldmentsOptionsPage());

            // Selection handlers are keyed by the interface type of the selected object they react
            // to.
            Application.AddSelectionHandler<ICylindricalBend>(new BendSelectionHandler());
            Application.AddSelectionHandler<ISheetMetalForm>(new FormSelectionHandler());
            // Both property displays act only on circular design curves.
            Application.AddPropertyDisplay(new AreaProperty());
            Application.AddPropertyDisplay(new DiameterProperty());
            // TemplateFormHandler opens a file dialog when its preview is requested, and the star
            // handler needs no input.
            Application.AddSheetMetalFormHandler(new StarFormHandler());
            Application.AddSheetMetalFormHandler(new TemplateFormHandler());
        }

        public string GetCustomUI() {
            // Returns the ribbon layout unchanged from the resource string.
            return Examples.Properties.Resources.Ribbon;
        }

        /// <summary>
        /// Offered when a cylindrical bend is selected: it selects every bend under the same parent
        /// whose inner radius is at most the selected one's.
        /// </summary>
        private class BendSelectionHandler : SelectionHandler<ICylindricalBend> {

            public override ICollection<SelectionResult> CreateSelectionResults(ICylindricalBend selectedObject) {
                var find = new List<IDocObject>();

                foreach (var bend in selectedObject.Parent.GetChildren<ICylindricalBend>()) {
                    // A result of 0 or less from CompareLengths admits radii equal within
                    // tolerance, so the selected bend matches itself; e.g. radii 1, 2 and 3 with 2
                    // selected give bends 1 and 2.
                    if (Accuracy.CompareLengths(bend.InnerRadius, selectedObject.InnerRadius) <= 0)
                        find.Add(bend);
                }

                // An empty list gives no result at all rather than an empty entry.
                if (!find.Any())
                    return new SelectionResult[0];

                string radius = Window.ActiveWindow.Units.Length.Format(selectedObject.InnerRadius);
                // The label carries the radius formatted in the active window's length units.
                var sr = SelectionResult.Create(String.Format("Bends smaller than or equal to {0}", radius), find);

                return new[] { sr };
            }
        }

        /// <summary>
        /// Offered when a sheet-metal form is selected: it selects the sibling forms of the same
        /// kind.
        /// </summary>
        private class FormSelectionHandler : SelectionHandler<ISheetMetalForm> {

            public override ICollection<SelectionResult> CreateSelectionResults(ISheetMetalForm selectedObject) {
                var find = new List<IDocObject>();

                foreach (var form in selectedObject.Parent.GetChildren<ISheetMetalForm>()) {
                    // GetType compares exact runtime types, so a form of a derived type does not
                    // match its base type.
                    if (form.GetType() == selectedObject.GetType())
                        find.Add(form);
                }

                // Unlike the bend handler, this one returns a result even when the list is empty.
                var sr = SelectionResult.Create("All forms of same type", find);

                return new[] { sr };
            }
        }
    }
}
