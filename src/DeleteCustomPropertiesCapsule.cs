/*
 * Removes a set of custom properties (Qty, Longueur, Angle1, Angle2, done, Occ and classification)
 * from the master of each component below the active document's main part. It has no license check
 * and is enabled whenever a window is active. The main part's own properties are not touched,
 * because only descendant components are visited.
 */
using System.Drawing;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;

namespace SpaceClaim.Api.V22.Examples
{
    class DeleteCustomPropertiesCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.DeleteCustomProperties";

        public DeleteCustomPropertiesCapsule()
            : base(CommandName, Resources.DeleteCustomPropertiesText, Resources.BreakStructureImage, Resources.DeleteCustomPropertiesHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = Window.ActiveWindow != null;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            DeleteCustomProperties();
        }

        private static void DeleteCustomProperties()
        {
            Window win = Window.ActiveWindow;
            if (win == null)
                return;

            Document doc = Window.ActiveWindow.Document;
            Part docPart = doc.MainPart;
            // Several occurrences of one master lead to the same property set. The ContainsKey
            // checks skip any key already removed on an earlier visit.
            var descendants = docPart.GetDescendants<IComponent>();
            
            foreach (IComponent compo in descendants)
            {
                // Each key is tested before Delete, so a component without that key is skipped
                // rather than indexed by a missing key.
                if (compo.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    compo.Content.Master.CustomProperties["Qty"].Delete();
                }
                if (compo.Content.Master.CustomProperties.ContainsKey("Longueur"))
                {
                    compo.Content.Master.CustomProperties["Longueur"].Delete();
                }
                if (compo.Content.Master.CustomProperties.ContainsKey("Angle1"))
                {
                    compo.Content.Master.CustomProperties["Angle1"].Delete();
                }
                if (compo.Content.Master.CustomProperties.ContainsKey("Angle2"))
                {
                    compo.Content.Master.CustomProperties["Angle2"].Delete();
                }
                if (compo.Content.Master.CustomProperties.ContainsKey("done"))
                {
                    compo.Content.Master.CustomProperties["done"].Delete();
                }
                if (compo.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    compo.Content.Master.CustomProperties["Qty"].Delete();
                }
                if (compo.Content.Master.CustomProperties.ContainsKey("Occ"))
                {
                    compo.Content.Master.CustomProperties["Occ"].Delete();
                }
                if (compo.Content.Master.CustomProperties.ContainsKey("classification"))
                {
                    compo.Content.Master.CustomProperties["classification"].Delete();
                }

            }
        }
    }
}
