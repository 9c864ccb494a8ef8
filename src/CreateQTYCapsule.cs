/*
 * Counts how often each part that has bodies occurs under the main part, stores that count in a
 * "Qty" custom property and renames components with it. The command is enabled only after a
 * LexActivator licence or trial check in OnUpdate. OnExecute first walks the main part and its
 * descendant parts, tallying occurrences per master. A second pass over all components then builds
 * each name from ProfilDescription, optionally Longueur, and Qty.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace SpaceClaim.Api.V22.Examples
{
    [Capsule(Guid = "646db935-c703-4398-86f1-bd276dc21725")]
    partial class CreateQTYCapsule : CommandCapsule
    {
        // Provides static information about the command
        public const string CommandName = "Tube_v25r1.CreateQTY";
        /// <summary>
        /// Registers the command name with its text, icon and hint resources.
        /// </summary>
        public CreateQTYCapsule()
            : base(CommandName,
                Properties.Resources.CreateQTYText,
                Properties.Resources.Component,
                Properties.Resources.CreateQTYHint)
        { }
    }
    partial class CreateQTYCapsule
    {
        /// <summary>
        /// The command starts disabled until an update runs the licence check.
        /// </summary>
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            var window = Window.ActiveWindow;

            try
            {
                //Short version (without product file path and setting access token) in case you are using default file path for Online Floating
                //Otherwise use Online Floating API

                Cryptlex.LexActivator.SetProductData("YOUR_QTY_PRODUCT_DATA");
                Cryptlex.LexActivator.SetProductId("YOUR_QTY_PRODUCT_ID", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                var result = Cryptlex.LexActivator.IsLicenseGenuine();
                var trial = Cryptlex.LexActivator.IsTrialGenuine();

                // A status of 0 from either the licence check or the trial check enables the
                // command.
                if (result == 0 | trial == 0)
                {
                    command.IsEnabled = true;
                }
            }
            catch (Cryptlex.LexActivatorException)
            {
            }
        }


        #region Object Creation

        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            //============================
            //List components and calculate sum

            Document doc = Window.ActiveWindow.Document;
            Part partMaster = doc.MainPart;
            IPart partReference = Window.ActiveWindow.ActiveContext.ActivePart;

            ICollection<IComponent> components = partMaster.GetDescendants<IComponent>();
            ICollection<IComponent> activeComponents = partReference.GetDescendants<IComponent>();

            // When the active part has no components and shares the main part's display name, a
            // message box refuses to run the tool on a single part.
            if (activeComponents.Count == 0 & partReference.Master.DisplayName == partMaster.DisplayName)
            {
                System.Windows.Forms.MessageBox.Show("Cet outil ne fonctionne pas sur des pièces");

            }
            else
            {
                var dict = new Dictionary<Part, int>();
                var partDict = new Dictionary<IPart, int>();

                // This property is an enumerator.
                // An enumerator returns one element each time its MoveNext() 
                // method is performed.
                foreach (IPart part in WalkParts(partMaster))
                {
                    Part master = part.Master;

                    // Parts with no bodies get no Qty and are therefore skipped again in the
                    // renaming pass.
                    if (master.Bodies.Count == 0) continue;

                    int count;
                    // The counter is kept per master, so a master met three times is written as
                    // Qty 1, 2 and 3 and ends at 3.
                    if (!dict.TryGetValue(master, out count)) count = 0;
                    dict[master] = count = count + 1;
                    partDict[part] = count = count + 1;

                    if (master.CustomProperties.ContainsKey("Qty") == true)
                    {
                        master.CustomProperties["Qty"].Value = dict[master];
                    }
                    if (master.CustomProperties.ContainsKey("Qty") == false)
                    {
                        // A part seen for the first time gets the property created as a double.
                        CustomPartProperty.Create(master, "Qty", (double)dict[master]);
                    }
                }

                foreach (IComponent comp in components)
                {
                    // Components whose master has no Qty, such as bodyless assemblies, keep their
                    // names.
                    if (comp.Content.Master.CustomProperties.ContainsKey("Qty") == false) continue;
                    if (comp.Content.Master.CustomProperties.ContainsKey("ProfilDescription") == true)
                    {
                        if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                        {
                            // With ProfilDescription "Tube", Longueur 1200 and Qty 3 this gives
                            // "Tube-L1200 - qty3".
                            comp.Master.Name = comp.Content.Master.CustomProperties["ProfilDescription"].Value + "-L" + comp.Content.Master.CustomProperties["Longueur"].Value + " - qty" + comp.Content.Master.CustomProperties["Qty"].Value;
                        }

                        if((Properties.Settings.Default.cbLongueurNomIdentification.Equals(false)))
                            comp.Master.Name = comp.Content.Master.CustomProperties["ProfilDescription"].Value + " - qty" + comp.Content.Master.CustomProperties["Qty"].Value;
                    }
                    if (comp.Content.Master.CustomProperties.ContainsKey("ProfilDescription") == false)
                    {
                        // Without a ProfilDescription the name becomes only the count, such as
                        // "qty3".
                        comp.Master.Name = "qty" + comp.Content.Master.CustomProperties["Qty"].Value;
                    }

                }
            }

        }

        /// <summary>
        /// Yields the given part first and then each of its descendant parts, so bodies placed
        /// directly in the main part are counted too.
        /// </summary>
        static IEnumerable<IPart> WalkParts(Part part)
        {
            Debug.Assert(part != null);

            // The yield keyword tells the compiler that WalkParts is an enumerator.
            // It will return one element for each MoveNext() call. This way, each 
            // enumerator call retuns an IPart as expected.
            yield return part;

            foreach (IPart child in part.GetDescendants<IPart>())
            {
                yield return child;
            }
        }

        /// <summary>
        /// Returns the saved file name without its extension for a main part that has a path, and
        /// the part's own name otherwise.
        /// </summary>
        static string GetPartName(Part partMaster)
        {
            Document doc = partMaster.Document;
            if (partMaster == doc.MainPart)
            {
                string path = doc.Path;
                if (!string.IsNullOrEmpty(path))
                    return System.IO.Path.GetFileNameWithoutExtension(path);
            }
            return partMaster.Name;
        }
        #endregion

    }
}
