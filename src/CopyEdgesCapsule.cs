/*
 * Adds a SpaceClaim command that replaces selected bodies with free design curves traced from
 * their edges. On each refresh, OnUpdate checks the license through LexActivator and enables the
 * button only when one object is selected. OnExecute then calls CopyEdges, which reads the active
 * window's selection. For each selected body, or the body owning a selected face or edge, it
 * creates one design curve per edge and deletes that body. The three selection properties all
 * perform the same lookup of the active window's selection.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using SpaceClaim.Api.V22.Geometry;
namespace SpaceClaim.Api.V22.Examples
{
    internal class CopyEdgesCapsule : Extensibility.CommandCapsule
    {
        /// <summary>
        /// Command identifier handed to the base capsule together with the resource text, image and
        /// hint.
        /// </summary>
        public const string CommandName = "Tube_v25r1.CopyEdges";
        public CopyEdgesCapsule()
            : base(
                CommandName,
                Properties.Resources.CopyEdgesText,
                Properties.Resources.CopyEdgesImage,
                Properties.Resources.CopyEdgesHint)
        { }
        protected override void OnInitialize(Command command)
        {
            // Starts disabled; OnUpdate decides whether it becomes available.
            command.IsEnabled = false;
        }




        protected override void OnUpdate(Command command)
        {
            // The button is disabled unless exactly one object is selected.
            command.IsEnabled = false;

            try
            {
                // Product data and id are set first so the genuineness checks below run against
                // this product.
                Cryptlex.LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                Cryptlex.LexActivator.SetProductId("YOUR_PRODUCT_ID", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                int allowed = Cryptlex.LexActivator.IsLicenseGenuine();
                int allowed2 = Cryptlex.LexActivator.IsTrialGenuine();

                // returns ok if status is active



                if (allowed == 0 || allowed2 == 0)
                {
                    // A zero result from either check, a genuine license or a genuine trial, is
                    // taken as active.
                    string Message = "License is activated: " + allowed;
                    // Each assignment overwrites the last, and all three properties return the
                    // same selection, so the command ends up enabled exactly when one object of
                    // any kind is selected.
                    command.IsEnabled = SelectedEdge.Count == 1; ;
                    command.IsEnabled = SelectedFace.Count == 1; ;
                    command.IsEnabled = SelectedBody.Count == 1; ;
                }
                else
                {
                    string Message = "License is not activated: " + allowed;
                    // With neither a genuine license nor a genuine trial, the command stays off.
                    command.IsEnabled = false;


                }
            }
            catch (Cryptlex.LexActivatorException ex)
            {
                // Library errors are shown in a message box, and IsEnabled remains false from the
                // start of the method.
                string Message = "Error code: " + ex.Code + " Error message: " + ex.Message;
                System.Windows.Forms.MessageBox.Show(Message);
            }
        }








        
        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            // Runs the conversion on whatever is currently selected.
            CopyEdges();
            
            
            
            
            

        }
        
        static void CopyEdges()
        {
            
            Window window = Window.ActiveWindow;
            // Without an active window there is no selection, so nothing happens.
            if (window == null)
                return;
            Part part = Window.ActiveWindow.Document.MainPart;
            ICollection<IDocObject> selection = window.ActiveContext.Selection;
            foreach (var selected in selection)
            {
                // Kinds are matched by the exact runtime type name, and objects of any other type
                // are skipped. For a body, every edge's shape becomes a design curve in the main
                // part, and then the body itself is deleted.
                if (selected.GetType().Name == "DesignBody")
                {
                    IDesignBody Body = selected as IDesignBody;
                    var edges = Body.Edges;
                    foreach(var edge in edges)
                    {
                        DesignCurve.Create(part, edge.Shape);
                    }
                    ((IDeletable)selected).Delete();
                }
                // Handled the same way as the plain body case.
                if (selected.GetType().Name == "DesignBodyGeneral")
                {
                    IDesignBody Body = selected as IDesignBody;
                    var edges = Body.Edges;
                    foreach(var edge in edges)
                    {
                        DesignCurve.Create(part, edge.Shape);
                    }
                    ((IDeletable)selected).Delete();
                }
                // For a face, the edges come from its parent body, and that parent is deleted
                // rather than the face alone.
                if (selected.GetType().Name == "DesignFaceGeneral")
                {
                    IDesignFace Face = selected as IDesignFace;
                    var edges = Face.Parent.Edges;
                    foreach(var edge in edges)
                    {
                        DesignCurve.Create(part, edge.Shape);
                    }
                    ((IDeletable)selected.Parent).Delete();
                }
                if (selected.GetType().Name == "DesignFace")
                {
                    IDesignFace Face = selected as IDesignFace;
                    var edges = Face.Parent.Edges;
                    foreach(var edge in edges)
                    {
                        DesignCurve.Create(part, edge.Shape);
                    }
                    ((IDeletable)selected.Parent).Delete();
                }
                // A selected edge is handled like a face: all edges of its parent body are copied
                // and the parent is deleted, so one selected edge converts the whole body.
                if (selected.GetType().Name == "DesignEdgeGeneral")
                {
                    IDesignEdge Edge = selected as IDesignEdge;
                    var edges = Edge.Parent.Edges;
                    foreach(var edge in edges)
                    {
                        DesignCurve.Create(part, edge.Shape);
                    }
                    ((IDeletable)selected.Parent).Delete();
                }
                if (selected.GetType().Name == "DesignEdge")
                {
                    IDesignEdge Edge = selected as IDesignEdge;
                    var edges = Edge.Parent.Edges;
                    foreach(var edge in edges)
                    {
                        DesignCurve.Create(part, edge.Shape);
                    }
                    ((IDeletable)selected.Parent).Delete();
                }
                
            }
        }

        /// <summary>
        /// Returns the whole active selection, not only edges; with no active window it returns an
        /// empty array whose Count of 0 keeps the command disabled.
        /// </summary>
        static ICollection<IDocObject> SelectedEdge
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.Selection;
                else
                    return new IDesignEdge[0];
            }
        }
        /// <summary>
        /// Same lookup as SelectedEdge, with an empty face array as the fallback.
        /// </summary>
        static ICollection<IDocObject> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.Selection;
                else
                    return new IDesignFace[0];
            }
        }
        /// <summary>
        /// Same lookup again, with an empty body array as the fallback.
        /// </summary>
        static ICollection<IDocObject> SelectedBody
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.Selection;
                else
                    return new IDesignBody[0];
            }
        }
    }
}
