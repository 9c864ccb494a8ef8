/*
 * Writes classification results back into the model. The layer helpers move a body's master onto a
 * given layer and tag the part behind the body's nearest component with a classification and,
 * except for sheets, a profile name. RenameRond and Rename build a description from rounded
 * dimensions, rename the component or its Template according to two saved settings, and store
 * length and description. Angle selects two planar faces by a per-profile edge-count rule,
 * measures their tilt against a frame's Y direction and stores both angles. Each custom property
 * is overwritten if present and created otherwise, and the naming and angle methods return at once
 * when no window is active.
 */
using System;
using System.Collections.Generic;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using System.IO;
using SpaceClaim.AddInLibrary;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using DesignBody = SpaceClaim.Api.V22.DesignBody;
using Window = SpaceClaim.Api.V22.Window;
using IDesignBody = SpaceClaim.Api.V22.IDesignBody;

namespace SpaceClaim.Api.V22.Examples
{
    partial class ClassifyScriptLayerOffCapsule : CommandCapsule
    {

        /// <summary>
        /// Moves the body's master onto the given layer, then tags a part with classification
        /// "tube" and the supplied profile name. That part is the Content.Master of the body's
        /// nearest IComponent ancestor, so the body is expected to sit inside a component. The
        /// ancestor lookup is repeated for each access, and each lookup reaches that same part.
        /// </summary>
        static void AddPropertyTube(IDesignBody mybody, string profilName, Layer layer)
        {
            // The layer is set on the master body, so the change applies to the master rather than
            // only to this occurrence.
            mybody.Master.Layer = layer;
            // If the part already carries a "classification" property, its value is overwritten;
            // otherwise the property is created with the value. Running the method twice on one
            // part therefore leaves a single property holding the latest value.
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube";
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            // The same overwrite-or-create step for ProfilName, so a later call with another
            // profile name replaces the earlier one.
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
        }
        /// <summary>
        /// Same steps as AddPropertyTube: the body goes to layerTubeRond and the part is classified
        /// "tube" with the given profile name. The classification alone therefore does not tell
        /// round tubes from other tubes; the layer and ProfilName do.
        /// </summary>
        static void AddPropertyTubeRond(IDesignBody mybody, string profilName, Layer layerTubeRond)
        {
            mybody.Master.Layer = layerTubeRond;
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube";
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
        }
        /// <summary>
        /// Same steps again with layerTubeCarre; the classification written is still "tube".
        /// </summary>
        static void AddPropertyTubeCarre(IDesignBody mybody, string profilName, Layer layerTubeCarre)
        {
            mybody.Master.Layer = layerTubeCarre;
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube";
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
        }
        /// <summary>
        /// Same steps with layerTubeRectangle and classification "tube".
        /// </summary>
        static void AddPropertyTubeRectangle(IDesignBody mybody, string profilName, Layer layerTubeRectangle)
        {
            mybody.Master.Layer = layerTubeRectangle;
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube";
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
        }
        /// <summary>
        /// Same overwrite-or-create pattern, but the classification written is "divers" and the
        /// profile name comes from profilNameDivers.
        /// </summary>
        static void AddPropertyDivers(IDesignBody mybody, string profilNameDivers, Layer layerDivers)
        {
            mybody.Master.Layer = layerDivers;
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "divers";
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "divers");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilNameDivers;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilNameDivers);
            }
        }
        /// <summary>
        /// Writes only the layer and the classification "sheet". No ProfilName is set here, so a
        /// ProfilName left on the part by an earlier call stays unchanged.
        /// </summary>
        static void RenameSheet(IDesignBody mybody, string profilName, Layer layerSheet)
        {
            mybody.Master.Layer = layerSheet;
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties
                          .ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "sheet";
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "sheet");
            }
        }
        /// <summary>
        /// Names a round profile from its diameter and wall thickness, each rounded to one decimal,
        /// then stores the length and description on the component's part. Example: "Tube rond",
        /// dia1 33.72, ep 2.61 and lg "1200" give "Tube rond_33.7x2.6-L1200" when the length option
        /// is on; the decimal separator follows the current culture. Unlike Rename, lg is used
        /// exactly as given and ProfilName is not written.
        /// </summary>
        static void RenameRond(IComponent mycomp, string profilName, double dia1, double ep, string lg, IDesignBody mybody)
        {
            // Without an active window the method returns before any rename or property write.
            Window window = Window.ActiveWindow;
            if (window == null)
            {
                return;
            }

            // Rounding happens before any text is built, so the name and ProfilDescription use
            // identical numbers. Math.Round sends exact midpoints to the even digit by default.
            dia1 = Math.Round(dia1, 1);
            ep = Math.Round(ep, 1);

            // The setting chooses the target. "Suffixe" sets the Name of the component's master,
            // while "Renommer" sets the Name of that master's Template. Any other value leaves
            // both names untouched, but the properties below are still written. The string
            // comparison is exact and case-sensitive.
            if (Properties.Settings.Default.comboBoxRenameText == "Suffixe")
            {
                // The length flag decides whether "-L" followed by lg is appended; each branch
                // tests the flag against true or false.
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Name = profilName + "_" + dia1.ToString() + "x" + ep.ToString() + "-L" + lg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Name = profilName + "_" + dia1.ToString() + "x" + ep.ToString();
                }
            }

            if (Properties.Settings.Default.comboBoxRenameText == "Renommer")
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Template.Name = profilName + "_" + dia1.ToString() + "x" + ep.ToString() + "-L" + lg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Template.Name = profilName + "_" + dia1.ToString() + "x" + ep.ToString();
                }
            }

            

            // Longueur stores the raw lg string, and ProfilDescription always omits the length,
            // whichever rename mode ran.
            if (mycomp.Content.Master.CustomProperties
               .ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = lg;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", lg);
            }
            if (mycomp.Content.Master.CustomProperties
                .ContainsKey("ProfilDescription"))
            {
                mycomp.Content.Master.CustomProperties["ProfilDescription"].Value = profilName + "_" + dia1.ToString() + "x" + ep.ToString();
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilDescription", profilName + "_" + dia1.ToString() + "x" + ep.ToString());
            }
        }
        /// <summary>
        /// Names a profile from three dimension strings and a length string. bb0, bb1 and lg are
        /// rounded to whole numbers and d0 to one decimal. Example: "Tube rectangle" with bb0
        /// "39.8", bb1 "20.3", d0 "2.04" and lg "1499.6" gives a="40", b="20", c="2" and
        /// longueur="1500", so the name becomes "Tube rectangle_40x20x2-L1500". Unlike RenameRond,
        /// this method also writes ProfilName.
        /// </summary>
        static void Rename(IComponent mycomp, string profilName, string bb0, string bb1, string d0, string lg, IDesignBody mybody)
        {
            Window window = Window.ActiveWindow;
            if (window == null)
            {
                return;
            }


            // double.Parse reads each string with the current culture, so the strings must use
            // that culture's number format. A null string or text that is not a number throws
            // here, after the window check but before anything is renamed or written.
            string a = Math.Round(double.Parse(bb0)).ToString();
            string b = Math.Round(double.Parse(bb1)).ToString();
            string c = Math.Round(double.Parse(d0), 1).ToString();
            string longueur = Math.Round(double.Parse(lg)).ToString();

            // Same mode switch as in RenameRond: "Suffixe" writes the master's Name, "Renommer"
            // writes the Template's Name, and any other value writes neither.
            if (Properties.Settings.Default.comboBoxRenameText == "Suffixe")
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Name = profilName + "_" + a + "x" + b + "x" + c + "-L" + longueur;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Name = profilName + "_" + a + "x" + b + "x" + c;
                }

            }
            if (Properties.Settings.Default.comboBoxRenameText == "Renommer")
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Template.Name = profilName + "_" + a + "x" + b + "x" + c + "-L" + longueur;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Template.Name = profilName + "_" + a + "x" + b + "x" + c;
                }
            }



            // Longueur gets the rounded whole-number length, not the raw lg text, so it matches
            // the "-L" part of the name.
            if (mycomp.Content.Master.CustomProperties
                .ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = longueur;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", longueur);
            }
            if (mycomp.Content.Master.CustomProperties
                .ContainsKey("ProfilName"))
            {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);
            }
            // ProfilDescription repeats the name without the length part, for example "Tube
            // rectangle_40x20x2".
            if (mycomp.Content.Master.CustomProperties
                .ContainsKey("ProfilDescription"))
            {
                mycomp.Content.Master.CustomProperties["ProfilDescription"].Value = profilName + "_" + a + "x" + b + "x" + c;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilDescription", profilName + "_" + a + "x" + b + "x" + c);
            }
        }
        /// <summary>
        /// Computes two angles for a profile body and stores them as Angle1 and Angle2 on the
        /// component's part. The profile name selects a rule that gathers planar faces by edge
        /// count and, for some profiles, by area. Only when exactly two faces match are their
        /// normals compared with maframe.DirY; otherwise both angles stay 0. Profile names not
        /// tested below also yield 0 and 0.
        /// </summary>
        static void Angle(IComponent mycomp, string profilName, int nballfaces, IDesignBody mybody, Frame maframe)
        {
            Window window = Window.ActiveWindow;

            if (window == null)
            {
                return;
            }


            // One list serves every profile block. The names tested below are all different, so at
            // most one block fills it, and each count check sees only that block's faces.
            List<IDesignFace> faceToRemove = new List<IDesignFace>();

            double AngleBetween1 = 0;
            double AngleBetween2 = 0;
            double myangle1 = 0;
            double myangle2 = 0;


            // Square and rectangular tubes share one rule: a planar face with exactly 16 edges and
            // an area below 0.03.
            if (profilName == "Tube carré" | profilName == "Tube rectangle")
            {
                foreach (IDesignFace myFace in mybody.Faces)
                {
                    // The surface kind is recognised by its runtime class name, so only geometry
                    // whose type is named exactly "Plane" is considered; any other surface type is
                    // skipped.
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        // The `&` operator evaluates both operands, so Area is computed for every
                        // planar face, not only for those with 16 edges.
                        if (nbEdgesFace == 16 & myFace.Shape.Area < 0.03)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                // Exactly two matches are required; with 0, 1, or 3 or more matches, the else
                // branch sets both angles to 0.
                if (faceToRemove.Count == 2)
                {

                    // A plane's normal is the same at every point, so evaluating at UV (0,0) gives
                    // the face's normal wherever that parameter point lies.
                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    // The result is treated as radians, converted to degrees, then measured from
                    // 90. A normal perpendicular to DirY (π/2) gives |90−90| = 0, one at π/3 gives
                    // |60−90| = 30, and one parallel to DirY gives 90. Flipping the normal turns d
                    // into 180−d, and |180−d−90| = |d−90|, so the normal's sign does not change
                    // the result.
                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    // A NaN result is replaced by 90 degrees rather than being passed on to the
                    // rounding and text below.
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }

                    // The second face is handled the same way. The list keeps the order in which
                    // mybody.Faces yielded the faces, so that order decides which face becomes
                    // Angle1.
                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }
            // Round tubes use planar faces with exactly two edges and an area below 0.03; the
            // angle steps after the count check are the same as in the tube block.
            if (profilName == "Tube rond")
            {

                foreach (IDesignFace myFace in mybody.Faces)
                {
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        if (nbEdgesFace == 2 & myFace.Shape.Area < 0.03)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                if (faceToRemove.Count == 2)
                {

                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }

                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }
            // T profiles use planar faces with exactly ten edges and an area below 0.03.
            if (profilName == "T")
            {

                foreach (IDesignFace myFace in mybody.Faces)
                {
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        if (nbEdgesFace == 10 & myFace.Shape.Area < 0.03)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                if (faceToRemove.Count == 2)
                {

                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }

                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }
            // HEA, HEB and IPE share a rule of sixteen edges with no area limit. Unlike the tube
            // rule, larger planar faces can therefore match here too.
            if (profilName == "HEA" | profilName == "HEB" | profilName == "IPE")
            {
                foreach (IDesignFace myFace in mybody.Faces)
                {
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        if (nbEdgesFace == 16)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                if (faceToRemove.Count == 2)
                {

                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }

                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }
            // UPN uses planar faces with exactly twelve edges and no area limit.
            if (profilName == "UPN")
            {

                foreach (IDesignFace myFace in mybody.Faces)
                {
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        if (nbEdgesFace == 12)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                if (faceToRemove.Count == 2)
                {

                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }



                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }
            // IPN uses planar faces with exactly twenty edges and no area limit.
            if (profilName == "IPN")
            {

                foreach (IDesignFace myFace in mybody.Faces)
                {
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        if (nbEdgesFace == 20)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                if (faceToRemove.Count == 2)
                {

                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }

                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }
            // Angle sections accept planar faces with either seven or nine edges and no area
            // limit.
            if (profilName == "Cornière rectangle")
            {
                foreach (IDesignFace myFace in mybody.Faces)
                {
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        if (nbEdgesFace == 7 | nbEdgesFace == 9)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                if (faceToRemove.Count == 2)
                {

                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }

                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }

            // The square variant applies the same seven-or-nine-edge rule as the rectangle variant
            // above.
            if (profilName == "Cornière carré")
            {
                foreach (IDesignFace myFace in mybody.Faces)
                {
                    if (myFace.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    else
                    {
                        var nbEdgesFace = myFace.Edges.Count;

                        if (nbEdgesFace == 7 | nbEdgesFace == 9)
                        {
                            faceToRemove.Add(myFace);

                        }
                    }
                }

                if (faceToRemove.Count == 2)
                {

                    SurfaceEvaluation myFR1 = faceToRemove[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir1 = myFR1.Normal.UnitVector.Direction;

                    SurfaceEvaluation myFR2 = faceToRemove[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction myFRDir2 = myFR2.Normal.UnitVector.Direction;

                    AngleBetween1 = AddInHelper.AngleBetween(maframe.DirY, myFRDir1);
                    if (double.IsNaN(AngleBetween1))
                    {
                        myangle1 = 90;
                    }
                    else
                    {
                        myangle1 = Math.Abs(((180 * AngleBetween1) / Math.PI) - 90);
                    }

                    AngleBetween2 = AddInHelper.AngleBetween(maframe.DirY, myFRDir2);
                    if (double.IsNaN(AngleBetween2))
                    {
                        myangle2 = 90;
                    }
                    else
                    {
                        myangle2 = Math.Abs(((180 * AngleBetween2) / Math.PI) - 90);
                    }
                }
                else
                {
                    myangle1 = 0;
                    myangle2 = 0;
                }
            }


            // Both angles are rounded to whole degrees with the default midpoint-to-even rule, so
            // 44.5 becomes 44 and 45.5 becomes 46, and are then stored as text. The 0 and 90
            // fallbacks come out as "0" and "90".
            string Angle1 = Math.Round(myangle1).ToString();
            string Angle2 = Math.Round(myangle2).ToString();

            // Angle1 and Angle2 are overwritten or created like the other properties. A later run
            // that finds no matching pair therefore replaces earlier angles with "0".
            if (mycomp.Content.Master.CustomProperties
                .ContainsKey("Angle1"))
            {
                mycomp.Content.Master.CustomProperties["Angle1"].Value = Angle1;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle1", Angle1);
            }
            if (mycomp.Content.Master.CustomProperties
                .ContainsKey("Angle2"))
            {
                mycomp.Content.Master.CustomProperties["Angle2"].Value = Angle2;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle2", Angle2);
            }
        }
    }
}
