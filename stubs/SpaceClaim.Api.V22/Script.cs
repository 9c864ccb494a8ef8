// Stand-in of the CAD host's script runner (ScriptEnvironment, PythonRunner). It runs only the statements the add-in
// sends and its shipped .scscript files hold, computed on the active window's model; anything else returns false.
// The host's Windows folders (C:\ProgramData\...) resolve to the machine's common application data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Unsupported
{
    public class ScriptEnvironment
    {
        static readonly ScriptEnvironment instance = new ScriptEnvironment();
        public static ScriptEnvironment GetOrCreate(bool isolated) { return instance; }

        const string single = "Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection)";
        const string all = "Selection.Create(Window.ActiveWindow.ActiveContext.Selection)";
        const string root = "Selection.Create(GetRootPart())";

        public bool RunCommand(string statement)
        {
            var window = Window.ActiveWindow;
            if (window == null) return false;
            var context = window.ActiveContext;
            string s = Regex.Replace(statement.Trim(), @"\s+", " ").Replace(" ,", ",").Replace(", ", ",");
            s = s.Replace(",", ", ");
            if (s == "Selection.Create(" + single + ".ConvertToFaces().FilterMaxArea().Faces).SetActive()")
            {
                var body = context.SingleSelection as IDesignBody;
                if (body == null) return false;
                double max = body.Faces.Max(f => f.Shape.Area);
                context.Selection = body.Faces.Where(f => Math.Abs(f.Shape.Area - max) <= 1e-9 * Math.Max(1, max)).Cast<IDocObject>().ToList();
                return true;
            }
            if (s == "Selection.Create(" + single + ".ConvertToFaces().Head.Face.GetTangentChain()).SetActive()")
            {
                var face = context.SingleSelection as IDesignFace ?? (context.SingleSelection is IDesignBody ? ((IDesignBody)context.SingleSelection).Faces.FirstOrDefault() : null);
                if (face == null) return false;
                var chain = face.Shape.GetTangentChain();
                context.Selection = face.Parent.Faces.Where(f => chain.Contains(f.Shape)).Cast<IDocObject>().ToList();
                return true;
            }
            if (s == "Selection.Create(GetRootPart().GetAllBodies()).SetActive()")
            {
                context.Selection = window.Document.MainPart.GetDescendants<IDesignBody>().Cast<IDocObject>().ToList();
                return true;
            }
            var execute = Regex.Match(s, @"^Command\.Execute\(""([^""]+)""\)$");
            if (execute.Success)
            {
                var command = Command.GetCommand(execute.Groups[1].Value);
                if (command == null) return false;
                command.Execute();
                return true;
            }
            if (s == "result = ComponentHelper.MoveBodiesToNewComponents(Selection.Create(GetRootPart().Bodies))")
            {
                var doc = window.Document;
                foreach (var body in doc.MainPart.Bodies)
                {
                    var part = Part.Create(doc, body.Name);
                    Component.Create(doc.MainPart, part);
                    var moved = DesignBody.Create(part, body.Name, body.Shape.Copy());
                    moved.Layer = body.Layer;
                    moved.SetColor(null, body.GetColor(null));
                    body.Delete();
                }
                return true;
            }
            if (s == "result = Layers.DeleteEmpties()")
            {
                foreach (var layer in window.Document.Layers.Where(l => l != window.Document.DefaultLayer && l.IsEmpty).ToList())
                    layer.Delete();
                return true;
            }
            if (s == "result = ComponentHelper.FlattenAssembly(" + root + ")")
            {
                Flatten(window.Document.MainPart);
                return true;
            }
            if (s == "result = ComponentHelper.DeleteEmptyComponents(" + root + ")")
            {
                DeleteEmpty(window.Document.MainPart);
                return true;
            }
            var thicken = Regex.Match(s, @"^result = ThickenFaces\.Execute\(Selection\.Create\(Window\.ActiveWindow\.ActiveContext\.(SingleSelection|Selection)\)\.ConvertToFaces\(\), Direction\.Create\(0, 0, 0\), ([-0-9.eE]+), ThickenFaceOptions\(\)\)$");
            if (thicken.Success)
            {
                Thicken(thicken.Groups[1].Value == "Selection" ? context.Selection : context.Selection.Take(1).ToList(), double.Parse(thicken.Groups[2].Value, CultureInfo.InvariantCulture));
                return true;
            }
            return false;
        }

        /// <summary>Every component of the tree becomes a component of the root at its world placement.</summary>
        static void Flatten(Part rootPart)
        {
            var comps = rootPart.GetDescendants<IComponent>().Select(c => new { c.Template, World = Occurrences.WorldOf(c) }).ToList();
            foreach (var part in new[] { rootPart }.Concat(comps.Select(c => c.Template)).Distinct())
                foreach (var c in part.children.OfType<Component>().ToList()) c.Delete();
            foreach (var c in comps)
                Component.Create(rootPart, c.Template).Placement = c.World;
        }

        static void DeleteEmpty(Part part)
        {
            foreach (var c in part.children.OfType<Component>().ToList())
            {
                DeleteEmpty(c.Template);
                if (!c.Template.children.Any()) c.Delete();
            }
        }

        /// <summary>Planar faces grow into prisms of the given thickness along their outward normal; other faces are left as they are.</summary>
        static void Thicken(ICollection<IDocObject> selection, double distance)
        {
            foreach (var face in selection.OfType<IDesignFace>().Concat(selection.OfType<IDesignBody>().SelectMany(b => b.Faces)).ToList())
            {
                var plane = face.Master.Shape.Geometry as Plane;
                if (plane == null) continue;
                var master = face.Master.Shape;
                var prism = master.Seg != null ? Body.CreateSurfaceBody(plane, master.BoxUV) : master.Body.Copy();
                double offset = master.IsReversed ? -distance : distance;
                prism.IsSurface = false;
                prism.Length = Math.Abs(offset);
                prism.Frame = Frame.Create(plane.Frame.Origin + plane.Frame.DirZ * Math.Min(0, offset), plane.Frame.DirX, plane.Frame.DirY);
                var designBody = (DesignBody)face.Master.Parent;
                if (master.Body.IsSurface) designBody.Shape = prism;
                else DesignBody.Create((Part)designBody.Parent, designBody.Name, prism);
            }
        }
    }
}

namespace SpaceClaim.Api.V22
{
    public static class PythonRunner
    {
        /// <summary>The host's Windows folder C:\ProgramData\ is the machine's common application data folder.</summary>
        public static string LocalPath(string path)
        {
            const string programData = @"C:\ProgramData\";
            if (path.StartsWith(programData, StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), path.Substring(programData.Length));
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>Runs each statement of the script file; false if the file is missing or a statement fails.</summary>
        public static bool RunPythonFile(string path)
        {
            string local = LocalPath(path);
            if (!File.Exists(local)) return false;
            var env = Unsupported.ScriptEnvironment.GetOrCreate(false);
            bool ok = true;
            // Each remaining line is run even after an earlier one returns false, and each line
            // must hold a whole statement, unlike a Python script, where an unhandled error stops
            // the run.
            foreach (var line in File.ReadAllLines(local).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
                ok &= env.RunCommand(line);
            return ok;
        }
    }
}
