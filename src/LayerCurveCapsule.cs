/*
 * Puts every design curve in the active document on a "Courbes" layer, creating that layer in blue
 * when it does not exist. The button starts disabled and is enabled during updates only when
 * LexActivator reports a genuine license or a genuine trial.
 */
using System;
using System.Drawing;
using SpaceClaim.Api.V22.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class LayerCurveCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.LayerCurve";

        public LayerCurveCapsule()
            : base("Tube_v25r1.LayerCurve"
                    , Properties.Resources.LayerCurveText
                    , Properties.Resources.LayerCurve
                    , Properties.Resources.LayerCurveHint
                    )
        {
        }




        protected override void OnInitialize(Command command)
        {
            // Disable the flytout button until the command is
            // enabled during updates.
            command.IsEnabled = false;
        }

        //***PROTECTION
        protected override void OnUpdate(Command command)
        {

            // Disabled first, so any path that does not reach an explicit enable leaves the button
            // off.
            command.IsEnabled = false;

            try
            {
                // Product data and id are set on every update before the two genuineness queries.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);

                var isLicenseGenuine = LexActivator.IsLicenseGenuine();
                var isTrialGenuine = LexActivator.IsTrialGenuine();

                // Either check returning LA_OK is enough; the trial check lets an unlicensed trial
                // user run the command.
                if (isLicenseGenuine == LexActivator.LA_OK || isTrialGenuine == LexActivator.LA_OK)
                {
                    // check the value of 'isLicenseGenuine' or 'isTrialGenuine' variable to
                    // verify if license or trial is genuine respectively
                    String sMessage = "License is activated: " + isLicenseGenuine.ToString();

                    command.IsEnabled = true;
                }
                else
                {
                    // show appriopriate message depending on "isLicenseGenuine' or 'isTrialGenuine'
                    // variable values
                    String sMessage = "License is not activated: " + isLicenseGenuine.ToString();

                    command.IsEnabled = false;
                }

            }

            catch (LexActivatorException ex)
            {
                String sMessage = "Error code: " + ex.Code.ToString() + " Error message: " + ex.Message;

                // A licensing error is shown with its code and message, and the button stays
                // disabled from the assignment above.
                MessageBox.Show(sMessage);

            }


        }
        //***PROTECTION


        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {


            LayerCurve();
        }

        static void LayerCurve() // Layer sur les courbes 
        {
            Window window = Window.ActiveWindow;
            // Without an active window there is no document to change, so the command does
            // nothing.
            if (window == null)
                return;

            Part mainPart = Window.ActiveWindow.Document.MainPart;

            Document doc = window.Document;


            // Récupérer les courbes
            ICollection<IDesignCurve> allCurves = mainPart.GetDescendants<IDesignCurve>();

            // Layer traitement
            Layer layerCourbes = doc.GetLayer("Courbes");

            // GetLayer gives null for a missing name, which is the only case that creates the
            // layer.
            if (layerCourbes == null)
                layerCourbes = Layer.Create(doc, "Courbes", Color.Blue);
            foreach (IDesignCurve curve in allCurves)
            {
                // The layer is set on the master curve, so every occurrence sharing that master
                // moves with it.
                DesignCurve designCurve = curve.Master;
                designCurve.Layer = layerCourbes;
            }
        }
    }
}
