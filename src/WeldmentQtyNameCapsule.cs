using System.Collections.Generic;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Modeler;
using System.Drawing;
using System.IO;

namespace SpaceClaim.Api.V22.Examples
{
    class WeldmentQtyNameCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.WeldmentQtyName";
        public WeldmentQtyNameCapsule()
            : base(
                CommandName,
                global::SpaceClaim.Api.V22.Examples.Properties.Resources.WeldmentQtyNameText, global::SpaceClaim.Api.V22.Examples.Properties.Resources.Identify, global::SpaceClaim.Api.V22.Examples.Properties.Resources.WeldmentQtyNameHint)
        {
        }
        // Defines when the command is available or not. 
        protected override void OnUpdate(Command command)
        {
            // Enable the command if there is an active window
            command.IsEnabled = Window.ActiveWindow != null;
        }
        // Defines the action of the command. 
        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            // Manage your command execution
            WeldmentQtyName();
        }

        private static void WeldmentQtyName()
        {
            Window win = Window.ActiveWindow;

            string addinPath = @"C:\ProgramData\SpaceClaim\AddIns\GUICADTools\";
            string folderName = "Tube_v25r1";
            string languagePath = @addinPath + folderName + @"\zh-Hans\";

            // Get the current document of the active window
            Document mydoc = Window.ActiveWindow.Document;

            // Get the main part of the mydoc
            Part myPart = mydoc.MainPart;
            // Get the list of all the components of myPart
            ICollection<Component> components = myPart.Components;

            foreach (IComponent comp in components)
            {
                string compName = comp.Content.Master.Name;
                var count = 0;

                ICollection<Component> itemsToRemove = myPart.Components;

                foreach (IComponent comp_i in components)
                {
                    string compName_i = comp_i.Content.Master.Name;

                    if (compName_i == compName)
                    {
                        count += 1;
                    }

                }


                if (comp.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    comp.Content.Master.CustomProperties["Qty"].Value = count;
                }
                else
                {
                    CustomPartProperty.Create(comp.Content.Master, "Qty", count);
                }


            }
        }




    }
}
