using System.Drawing;
using System.Windows.Forms;
using Cryptlex;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;

namespace SpaceClaim.Api.V22.Examples
{
    class CoordCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.Coord";

        // Constructor.  Gives the plugin a name and provides plugin descriptions.
        public CoordCapsule()
            : base(CommandName,
                   "coord",
                   // This is the small icon you see in the SpaceClaim task bar
                   null,
                   SpaceClaim.Api.V22.Examples.Properties.Resources.CopyEdgesHint)
        {

        }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            try
            {
                     
                LexActivator.SetProductData("YOUR_LEXACTIVATOR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_LEXACTIVATOR_PRODUCT_ID",
                    LexActivator.PermissionFlags.LA_USER);

                // The licensing library must tell you that the license and subscription are both genuine!
                int isGenuine = LexActivator.IsLicenseGenuine();

                int isTrialGenuine = LexActivator.IsTrialGenuine();
                // Enables both for license and subscription are genuine
                if (isGenuine == 0 || isTrialGenuine == 0)
                {
                    var temp1 = "License is activated: " + isGenuine.ToString();
                    command.IsEnabled = true;
                }
                // Disables if either license and/or subscription are not genuine
                else
                {
                    var temp1 = "License is not activated: " + isGenuine.ToString();
                    command.IsEnabled = false;

                }
            }
            catch (LexActivatorException ex)
            {
                // Displays both an error code and a description of the error
                var temp1 = "Error code: " + ex.Code.ToString() + " Error message: " + ex.Message;
                MessageBox.Show(temp1);

            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // The code may be too complex to fit in either the Update or Execute method.  In these scenarios
            // it is useful to keep the Update and Execute methods simple and call your own methods that build
            // off of the helper methods built into the Update and Execute methods.  In this example ShowCoordinateSystems
            // is a private method
                ShowCoordinateSystems();
          
        }

        // The OnExecute method in this example calls the ShowCoordinateSystems method, so the two methods are related

        private static void ShowCoordinateSystems()
        {
            Window window = Window.ActiveWindow;
            if (window == null)
                return;
            Part mainPart = Window.ActiveWindow.Document.MainPart;
            
            var coordinateSystems = mainPart.CoordinateSystems;
            MessageBox.Show(coordinateSystems.Count.ToString());
            foreach (var coordinateSystem in coordinateSystems)
            {
                MessageBox.Show("Nom du coord :" + coordinateSystem.Name);

                Vector dirX = coordinateSystem.Frame.DirX.UnitVector;
                Vector dirY = coordinateSystem.Frame.DirY.UnitVector;
                Vector dirZ = coordinateSystem.Frame.DirZ.UnitVector;

                MessageBox.Show(dirX.ToString() + " "+ dirY.ToString() + " " + dirZ.ToString());

                Direction directionX = coordinateSystem.Frame.DirX;
                Direction directionY = coordinateSystem.Frame.DirY;
                Direction directionZ = coordinateSystem.Frame.DirZ;

                Direction crossTemp = Direction.Cross(directionX, directionY);

                MessageBox.Show("Direction cross : "+ crossTemp.ToString());
                MessageBox.Show("Direction Z : " + directionZ.ToString());

            }
        }

        // These methods are useful helper methods to use the active selection in other methods.
        // By making it a private static method all methods of the capsule have access to
        // the active edge, face, or body selection.

        private static System.Collections.Generic.ICollection<IDocObject> SelectedEdge
        {
            get
            {
                Window window = Window.ActiveWindow; // returns the active window
                if (window != null)
                    return window.ActiveContext.Selection;
                return new IDesignEdge[0];
            }
        }

        private static System.Collections.Generic.ICollection<IDocObject> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow; // returns the active window
                if (window != null)
                    return window.ActiveContext.Selection;
                return new IDesignFace[0];
            }
        }
        private static System.Collections.Generic.ICollection<IDocObject> SelectedBody
        {
            get
            {
                Window window = Window.ActiveWindow; // returns the active window
                if (window != null)
                    return window.ActiveContext.Selection;
                return new IDesignBody[0];
            }
        }

    }
}
