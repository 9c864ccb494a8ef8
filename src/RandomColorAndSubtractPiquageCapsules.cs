using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Unsupported;
using SpaceClaim.Api.V22.Examples.Properties;
using Cryptlex;


namespace SpaceClaim.Api.V22.Examples
{
    class RandomColorCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.RandomColor";
        public RandomColorCapsule()
            : base(CommandName,
                   Resources.RandomColorText,
                   Resources.RandomColor,
                   Resources.RandomColorHint)
        {
        }
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // The OnUpdate method is called when your add-in needs to refresh its user interface state.
            // Update can be called when a lot of things change, so it's best to exit quickly if you can.


            Window activeWin = Window.ActiveWindow;
            command.IsEnabled = false;


            // Check activation with Cryptlex libraries----------------------------------------------------------

            try
            {
                // Activation code------------------------------------------------------------------------------

                // Set license data
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                //Store the return value on a int variable
                int log = LexActivator.IsLicenseGenuine();

                //Is trial valid
                int val = LexActivator.IsTrialGenuine();


                //Add commands only if license is valid-----------------------------------------------

                //this is the main variable that enables the commands, so you can case another condition for activation

                if (log == LexStatusCodes.LA_OK || val == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = activeWin != null;
                }
            }
            catch (LexActivatorException)
            {
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {


            var window = Window.ActiveWindow;
            var doc = window.Document;
            var mainPart = doc.MainPart;

            var allBodies = mainPart.GetDescendants<IDesignBody>();

            List<IDocObject> AllBodyInAssembly = new List<IDocObject>();
            foreach (var eachBody in allBodies)
            {
                AllBodyInAssembly.Add(eachBody);
            }
            window.ActiveContext.Selection = AllBodyInAssembly;

            Command.Execute("RandomizeColors");
            window.ActiveContext.Selection = null;
        }

    }

    class PiquageSharpToRoundCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.PiquageSharpToRound";
        public PiquageSharpToRoundCapsule()
            : base(CommandName,
                   Resources.SubtractPiquageSharpToRoundText,
                   Resources.SubtractPiquageSharpToRound,
                   Resources.SubtractPiquageSharpToRoundHint)
        {
        }
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // The OnUpdate method is called when your add-in needs to refresh its user interface state.
            // Update can be called when a lot of things change, so it's best to exit quickly if you can.

            // Your ribbon is disabled unless there's an active window to work in.
            command.IsEnabled = false;

            // Ribbon is enabled if there is only one face selected---------------------------------------------

            // Check activation with Cryptlex libraries----------------------------------------------------------

            try
            {
                // Activation code------------------------------------------------------------------------------

                // Set license data
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                //Store the return value on a int variable
                int log = LexActivator.IsLicenseGenuine();

                //Is trial valid
                int val = LexActivator.IsTrialGenuine();


                //Add commands only if license is valid-----------------------------------------------

                if (log == LexStatusCodes.LA_OK || val == LexStatusCodes.LA_OK)
                {
                    //License is activated
                    string logi = "License is activated: " + log;

                    //Add the ribbon condition only if license is activated
                    command.IsEnabled = SelectedFace.Count == 1;
                }
                else
                {
                    //License is not activated
                    string error = "License is not activated: " + log;

                    //Disable ribbon
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                string error1 = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(error1);
            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {

            //----Active window informations------------------------------------------------------

            var window = Window.ActiveWindow;

            //Active document metadata (no use)
            var doc = window.Document;

            //Active document (part metadata only)
            var docPart = doc.MainPart;


            //-----Get the selected face (for excluding it during the search later)

            var selection = window.ActiveContext.Selection;

            //List of selected items
            List<IDocObject> ListOfSelectedFaces = new List<IDocObject>();

            foreach (IDocObject curSelection in selection)
            {
                ListOfSelectedFaces.Add(curSelection);
            }

            var SelectFace = ListOfSelectedFaces[0] as IDesignFace;
            if (SelectFace.Shape.GetGeometry<Cylinder>() == null) return;

            var CylindreToBeDeleted = SelectFace.Parent;

            var docParentCylindre = CylindreToBeDeleted.Master.Shape;

            var CylindreToBeDeletedPart = CylindreToBeDeleted.Master.Parent;


            var nameTodelete = CylindreToBeDeleted.Name;
            var LayerToDelette = CylindreToBeDeleted.Master.Layer;
            var ColorToDelete = CylindreToBeDeleted.Master.GetColor(null);

            double distance = 0;

            var allcyl = CylindreToBeDeleted.Master.Faces;
            DesignFace tubulure = null;
            foreach (var eachCurFace in allcyl)
            {
                if (eachCurFace == SelectFace.Master)//Compare the face instance with the selected face (to be deleted later)
                {
                    continue;
                }

                if (eachCurFace.Shape.Geometry.GetType().Name != "Cylinder")   //Compare the face type
                {
                    continue;
                }

                if (eachCurFace.Shape.GetGeometry<Cylinder>().Axis.Direction.Equals(SelectFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))
                    //Compare the direction of axis
                {
                    distance = eachCurFace.Shape.GetClosestSeparation(SelectFace.Master.Shape).Distance;
                    //Take the distance between the curfocused body and the selected face
                    //[But it can find itself (distance = 0)! It's why the code section is in this order, see below]

                    tubulure = eachCurFace;
                }
            }
            if (tubulure == null) return;

            //Use this orientation convention to check if it's reversed
            var reverse = tubulure.Shape.IsReversed;
            if (reverse == true) distance = -distance;

            // 1) Copy the face that will be deleted in the parent body (to respect the logic of Space Claim : A face remain alway in its initial body)
            var FaceToCopy = new List<SpaceClaim.Api.V22.Modeler.Face>();
            FaceToCopy.Add(tubulure.Shape);
            var copiedFace = docParentCylindre.CopyFaces(FaceToCopy);

            // 2) Crreate a name body for the face selected
            var namedBody = DesignBody.Create(CylindreToBeDeletedPart, "CopyFace", copiedFace);

            // 3) Delete the selected face from its initial body
            CylindreToBeDeleted.Delete();

            // 4) Get external Object Selection to replace the selection that has been deleted
            GetExternalSelection();

            namedBody.Name = nameTodelete;
            namedBody.Layer = LayerToDelette;
            namedBody.SetColor(null, ColorToDelete);

            //----Thickend face operation (Using apscript for satefy concern [SCDM compatibility, IScommand may be to slow for rights])------
            var scriptStart = "result = ThickenFaces.Execute(Selection.Create(Window.ActiveWindow.ActiveContext.Selection).ConvertToFaces(), Direction.Create(0, 0, 0),";
            var distanceScript = (distance.ToString(CultureInfo.InvariantCulture));
            var scriptEnd = ", ThickenFaceOptions())";
            var thickenScript = scriptStart + distanceScript + scriptEnd;

            ScriptEnvironment environment = ScriptEnvironment.GetOrCreate(false);
            bool success = environment.RunCommand(thickenScript);
        }





        //Function to select item (in parallel because SelectItem not working in command caspule)
        private static void GetExternalSelection()
        {
            Document doc = Window.ActiveWindow.Document;
            Part docPart = doc.MainPart;
            List<IDocObject> PartToSelect = new List<IDocObject>();
            var allBodiesInactive = docPart.GetDescendants<IDesignBody>();
            foreach (var eachBody in allBodiesInactive)
            {
                if (eachBody.Name == "CopyFace")   //Best to use a Guid (not possible)
                {
                    PartToSelect.Add(eachBody);
                }
            }
            Window.ActiveWindow.ActiveContext.Selection = PartToSelect;
        }

        //--------Function to test selection from outside to see if this is making the same result--------

        private static void TestSelection(IDesignBody test)
        {
            List<IDocObject> testList = new List<IDocObject>();
            testList.Add(test);
            Window.ActiveWindow.ActiveContext.Selection = testList;
        }

        private static void TestSelectionOK(Part mypart)
        {
            List<IDocObject> testMyPart = new List<IDocObject>();
            var myBodies = mypart.Bodies;
            foreach (DesignBody eachBody in myBodies)
            {
                if (eachBody.Name == "CopyFace")   //Best to use a Guid (not possible)
                {
                    testMyPart.Add(eachBody);
                }
            }
            Window.ActiveWindow.ActiveContext.Selection = testMyPart;
        }

        static ICollection<IDesignFace> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignFace>();
                else
                    return new IDesignFace[0];
            }
        }

    }

    class SubtractPiquageSelectionCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.SubtractPiquageSelection";
        public SubtractPiquageSelectionCapsule()
            : base(CommandName,
                   "S",
                   Resources.SubtractPiquagePointe,
                   Resources.SubtractHint)
        {
        }
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // The OnUpdate method is called when your add-in needs to refresh its user interface state.
            // Update can be called when a lot of things change, so it's best to exit quickly if you can.

            command.IsEnabled = false;

            // Check activation with Cryptlex libraries----------------------------------------------------------

            try
            {
                // Activation code------------------------------------------------------------------------------

                // Set license data
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                //Store the return value on a int variable
                int log = LexActivator.IsLicenseGenuine();

                //Is trial valid
                int val = LexActivator.IsTrialGenuine();


                //Add commands only if license is valid-----------------------------------------------

                if (log == LexStatusCodes.LA_OK || val == LexStatusCodes.LA_OK)
                {
                    //License is activated
                    string logi = "License is activated: " + log;

                    //Add the ribbon condition only if license is activated
                    command.IsEnabled = SelectedFace.Count == 1;
                }
                else
                {
                    //License is not activated
                    string error = "License is not activated: " + log;

                    //Disable ribbon
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                string error1 = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(error1);
            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {

            //----Active window informations------------------------------------------------------

            var window = Window.ActiveWindow;

            //Active document metadata (no use)
            var doc = window.Document;

            //Active document (part metadata only)
            var docPart = doc.MainPart;


            //-----Get the selected face (for excluding it during the search later)

            var selection = window.ActiveContext.Selection;

            //List of selected items
            List<IDocObject> ListOfSelectedFaces = new List<IDocObject>();

            foreach (IDocObject curSelection in selection)
            {
                ListOfSelectedFaces.Add(curSelection);
            }

            var SelectFace = (ListOfSelectedFaces[0] as IDesignFace);

            var CylindreToBeDeleted = SelectFace.Parent;

            var docParentCylindre = CylindreToBeDeleted.Master.Parent;


            var allBodiesInactive = docParentCylindre.GetDescendants<IDesignBody>();


            List<IDocObject> AllBodyInAssembly = new List<IDocObject>();
            foreach (var eachBody in allBodiesInactive)
            {
                AllBodyInAssembly.Add(eachBody);
            }
            window.ActiveContext.Selection = AllBodyInAssembly;


            MessageBox.Show(window.ActiveContext.Selection.Count.ToString());


            double baseUnit = 1;

            //----Thickend face operation (Using apscript for satefy concern [SCDM compatibility, IScommand may be to slow for rights])------
            var scriptStart = "result = ThickenFaces.Execute(Selection.Create(Window.ActiveWindow.ActiveContext.Selection).ConvertToFaces(), Direction.Create(0, 0, 0),";
            var dist = (baseUnit * 0.001).ToString(CultureInfo.InvariantCulture);
            var scriptEnd = ", ThickenFaceOptions())";
            var thickenScript = scriptStart + dist + scriptEnd;

            //Print window for debbug---------------------------------
            MessageBox.Show(thickenScript);

            ScriptEnvironment environment = ScriptEnvironment.GetOrCreate(false);
            bool success = environment.RunCommand(thickenScript);
        }

        static ICollection<IDesignFace> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignFace>();
                else
                    return new IDesignFace[0];
            }
        }

    }

    class SubtractPiquageRoundCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.SubtractPiquageRound";
        public SubtractPiquageRoundCapsule()
            : base(CommandName,
                   "Arrondi",
                   Resources.SubtractPiquageRound,
                   Resources.SubtractPiquageRoundHint)
        {
        }
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // The OnUpdate method is called when your add-in needs to refresh its user interface state.
            // Update can be called when a lot of things change, so it's best to exit quickly if you can.

            // Your ribbon is disabled unless there's an active window to work in.
            command.IsEnabled = false;

            // Ribbon is enabled if there are two faces selected---------------------------------------------

            // Check activation with Cryptlex libraries----------------------------------------------------------

            try
            {
                // Activation code------------------------------------------------------------------------------

                // Set license data
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                //Store the return value on a int variable
                int log = LexActivator.IsLicenseGenuine();

                //Is trial valid
                int val = LexActivator.IsTrialGenuine();


                //Add commands only if license is valid-----------------------------------------------

                if (log == LexStatusCodes.LA_OK || val == LexStatusCodes.LA_OK)
                {
                    //License is activated
                    string logi = "License is activated: " + log;

                    //Add the ribbon condition only if license is activated
                    command.IsEnabled = SelectedFace.Count == 2;
                }
                else
                {
                    //License is not activated
                    string error = "License is not activated: " + log;

                    //Disable ribbon
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                string error1 = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(error1);
            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {

            //----Active window informations------------------------------------------------------

            var window = Window.ActiveWindow;

            //Active document metadata (no use)
            var doc = window.Document;

            //Active document (part metadata only)
            var docPart = doc.MainPart;


            //-----Get the selected face (for excluding it during the search later)

            var selection = window.ActiveContext.Selection;

            //List of selected items
            List<IDocObject> ListOfSelectedFaces = new List<IDocObject>();

            foreach (IDocObject curSelection in selection)
            {
                ListOfSelectedFaces.Add(curSelection);
            }

            //Select the first object [rond] (2 expected)
            var SelectFace = ListOfSelectedFaces[0] as IDesignFace;
            if (SelectFace.Shape.GetGeometry<Cylinder>() == null) return;

            //Select the second object [cylindre circonscrit] (2 expected)
            var SelectApplyFace = ListOfSelectedFaces[1] as IDesignFace;

            var CylindreToBeDeleted = SelectFace.Parent;
            var CylindreToBeApply = SelectApplyFace.Parent;

            var docParentCylindre = CylindreToBeDeleted.Master.Shape;
            var docParentCylindreApply = CylindreToBeApply.Master.Shape;

            var CylindreToBeDeletedPart = CylindreToBeDeleted.Master.Parent;
            var CylindreToBeApplyPart = CylindreToBeApply.Master.Parent;


            var nameTodelete = CylindreToBeDeleted.Name;
            var LayerToDelette = CylindreToBeDeleted.Master.Layer;

            double smallestArea = Double.PositiveInfinity;
            Face faceEnCours = null;
            var sel = docParentCylindre.Faces;

            double distance = 0;

            foreach (var eachCurFace in sel)
            {
                if (eachCurFace == SelectFace.Master.Shape)   //Compare the face instance with the selected face (to be deleted later)
                {
                    continue;
                }

                if (eachCurFace.Geometry.GetType().Name != "Cylinder")   //Compare the face type
                {
                    continue;
                }

                if (eachCurFace.GetGeometry<Cylinder>().Axis.Direction.Equals(SelectFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))   //Compare the direction of axis
                {
                    distance = eachCurFace.GetClosestSeparation(SelectFace.Master.Shape).Distance;   //Take the distance between the curfocused body and the selected face [But it can find itself (distance = 0)! It's why the code section is in this order, see below]

                    faceEnCours = eachCurFace;
                }
            }
            if (faceEnCours == null) return;


            var ShapeToDelete = SpaceClaim.Api.V22.Modeler.Body.CreateSurfaceBody((faceEnCours.Geometry), (faceEnCours.BoxUV)); //From SelectedFace List (element 1)
            var ShapeToApply = SpaceClaim.Api.V22.Modeler.Body.CreateSurfaceBody(((IHasTrimmedSurface)SelectApplyFace).Shape.Geometry, ((IHasTrimmedSurface)SelectApplyFace).Shape.BoxUV); //From SelectedFace List (element 2)

            ShapeToDelete.Subtract(new Body[] { ShapeToApply }); //Create a shape (cyliner surface) with a hole (tube)

            SpaceClaim.Api.V22.Modeler.Face smallestCylinderFace = null;
            smallestArea = Double.PositiveInfinity;
            foreach (var eachFace in ShapeToDelete.Faces)
            {
                var area = eachFace.Area;
                if (eachFace.Geometry.GetType().Name != "Cylinder")
                {
                    continue;
                }
                if(area < smallestArea)
                {
                    smallestArea = area;
                    smallestCylinderFace = eachFace;
                }
            }

            //------------Complicated way, remove of complete cylinder base in order to keep only the surfasse part----------
            var FaceToDelete = new List<SpaceClaim.Api.V22.Modeler.Face>();
            FaceToDelete.Add(smallestCylinderFace);
            ShapeToDelete.DeleteFaces(FaceToDelete, RepairAction.None);
            //----------Eneded delete operation---------


            //-----Named body and layer attribution-----

            var namedBody = DesignBody.Create(CylindreToBeDeletedPart, "CylinderSurface", ShapeToDelete);

            //-----Delete the selected face in its body-----
            CylindreToBeDeleted.Delete();


            //-----Get external Object Selection to replace the selection that has been deleted-----

            GetExternalSelection();

            namedBody.Name = nameTodelete;
            namedBody.Layer = LayerToDelette;


            //----Thickend face operation (Using apscript for safety concern [SCDM compatibility, IScommand may be to slow for rights])------
            var scriptStart = "result = ThickenFaces.Execute(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces(), Direction.Create(0, 0, 0),";
            var distanceScript = (distance.ToString(CultureInfo.InvariantCulture));
            var scriptEnd = ", ThickenFaceOptions())";
            var thickenScript = scriptStart + distanceScript + scriptEnd;

            ScriptEnvironment environment = ScriptEnvironment.GetOrCreate(false);
            bool success = environment.RunCommand(thickenScript);
        }

        //Function to select item (in parallel because SelectItem not working in command caspule)
        private static void GetExternalSelection()
        {
            Document doc = Window.ActiveWindow.Document;
            Part docPart = doc.MainPart;
            List<IDocObject> PartToSelect = new List<IDocObject>();
            var allBodiesInactive = docPart.GetDescendants<IDesignBody>();
            foreach (var eachBody in allBodiesInactive)
            {
                if (eachBody.Name == "CylinderSurface")   //Best to use a Guid (not possible)
                {
                    PartToSelect.Add(eachBody);
                }
            }
            Window.ActiveWindow.ActiveContext.Selection = PartToSelect;
        }

        static ICollection<IDesignFace> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignFace>();
                else
                    return new IDesignFace[0];
            }
        }

    }

}
