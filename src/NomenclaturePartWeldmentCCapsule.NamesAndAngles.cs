/*
 * Names each classified part in the main part from its measured geometry and records its length
 * and two end angles as custom properties. NomenclaturePartWeldmentC walks every design body and
 * skips bodies whose part lacks a "classification" property, is a "sheet" or was already handled.
 * For the rest it builds a frame along the bar, measures bounding sizes, diameters and wall
 * thickness in that frame, and passes them as strings to one Rename helper chosen by
 * classification and "ProfilName". Each helper sets the template name and "Longueur". Then Angle
 * (tubes) or AngleAll (other classes) writes "Angle1" and "Angle2". Every helper returns early
 * when no window is open.
 */
using System;
using System.Collections.Generic;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.AddInLibrary;
using System.IO;
using System.Runtime.CompilerServices;
using System.Drawing;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using System.Windows.Forms;

namespace SpaceClaim.Api.V22.Examples
{
    partial class NomenclaturePartWeldmentCCapsule : CommandCapsule
    {
        /// <summary>
        /// Processes every design body under the active document's main part. mydone records each
        /// master part once it has been named, so later bodies of the same master are skipped.
        /// </summary>
        private static void NomenclaturePartWeldmentC()
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            List<Part> mydone = new List<Part>();
            foreach (IDesignBody mybody in myActiveWindow.Document.MainPart.GetDescendants<IDesignBody>())
            {
                // one body per tagged part: the helpers write on the part, not on the component
                IComponent mycomp = mybody.GetAncestor<IComponent>();
                // Bodies not inside a component are skipped, since every write goes through the
                // component's master part.
                if (mycomp == null || mydone.Contains(mycomp.Content.Master) || !mycomp.Content.Master.CustomProperties.ContainsKey("classification"))
                    continue;
                // The classification is read as text. A "sheet" part is left untouched, and it is
                // not added to mydone.
                String myclass = mycomp.Content.Master.CustomProperties["classification"].Value.ToString();
                if (myclass == "sheet")
                    continue;
                mydone.Add(mycomp.Content.Master);
                // An absent ProfilName becomes empty, which matches no named profile, so tubes
                // without one use the generic Rename.
                String profilName = mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName") ? mycomp.Content.Master.CustomProperties["ProfilName"].Value.ToString() : "";

                // largest face and longest edge, as the identification found them
                IDesignFace maxface = null;
                // Strictly greater comparisons keep the first face (and below, the first edge)
                // when sizes tie.
                foreach (IDesignFace myfacesr in mybody.Faces)
                    if (maxface == null || myfacesr.Shape.Area > maxface.Shape.Area)
                        maxface = myfacesr;
                IDesignEdge maxedge = null;
                foreach (IDesignEdge myedge in mybody.Edges)
                    if (maxedge == null || myedge.Shape.Length > maxedge.Shape.Length)
                        maxedge = myedge;

                // frame: DirY along the bar (cylinder axis, or longest edge on the largest face), DirX the face normal
                List<double> mydia = new List<double>();
                Direction mydirX, mydirY;
                // The geometry type is identified by its full type name text; a cylindrical
                // largest face means a round section.
                if (maxface.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cylinder")
                {
                    mydirY = maxface.Shape.GetGeometry<Cylinder>().Axis.Direction;
                    // A round section has no preferred side, so any direction perpendicular to the
                    // axis serves as DirX.
                    mydirX = mydirY.ArbitraryPerpendicular;
                    // Every cylindrical face with a parallel axis gives a diameter: radius times 2
                    // times 1000, from the API's metres to millimetres. For example, radius
                    // 0.03015 gives 60.3.
                    foreach (IDesignFace myfacesr in mybody.Faces)
                        if (myfacesr.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cylinder" && myfacesr.Shape.GetGeometry<Cylinder>().Axis.Direction.IsParallel(mydirY))
                            mydia.Add(myfacesr.Shape.GetGeometry<Cylinder>().Radius * 2 * 1000);
                    mydia.Sort();
                    // Sorted descending, so mydia[0] is the largest diameter and mydia[1] the next
                    // one.
                    mydia.Reverse();
                }
                else
                {
                    // The normal is sampled at parameter (0, 0). A plane's normal is the same
                    // everywhere, so for planar faces the sample point does not matter.
                    mydirX = maxface.Shape.Geometry.Evaluate(PointUV.Create(0, 0)).Normal.UnitVector.Direction;
                    // A straight longest edge gives the bar direction; otherwise an arbitrary
                    // perpendicular of DirX is used.
                    mydirY = maxedge.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line" ? maxedge.Shape.GetGeometry<Line>().Direction : mydirX.ArbitraryPerpendicular;
                }
                // The frame sits at the world origin with the chosen axes. Angle and AngleAll
                // later use its DirY as the bar direction.
                Frame maframe = Frame.Create(Point.Origin, mydirX, mydirY);
                // The inverse of the frame mapping takes world coordinates into frame coordinates,
                // so the box sizes are measured along the bar's own axes. A bar lying diagonally
                // in the world still reports its true length.
                Box mybox = mybody.Shape.GetBoundingBox(Matrix.CreateMapping(maframe).Inverse, true);
                List<double> mydim = new List<double> { mybox.Size.X * 1000, mybox.Size.Y * 1000, mybox.Size.Z * 1000 };
                // Sorted ascending: middle size to bb0, smallest to bb1, largest (rounded) to lg.
                // For example, sizes 1200, 40 and 20 mm give bb0 "40", bb1 "20", lg "1200". bb0
                // and bb1 keep their unrounded text.
                mydim.Sort();
                String bb0 = mydim[1].ToString();
                String bb1 = mydim[0].ToString();
                String lg = System.Math.Round(mydim[2]).ToString();

                // wall: nearest planar face parallel to the largest one
                double mythick = 0;
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane" || !myfacesr.Shape.Geometry.Evaluate(PointUV.Create(0, 0)).Normal.UnitVector.Direction.IsParallel(mydirX))
                        continue;
                    double mydist = myfacesr.Shape.GetClosestSeparation(maxface.Shape).Distance * 1000;
                    // The largest face itself lies at distance 0 and is excluded by mydist > 0.
                    // The smallest positive distance wins: faces at 0, 2 and 40 mm give 2. With no
                    // candidate, d0 stays "0".
                    if (mydist > 0 && (mythick == 0 || mydist < mythick))
                        mythick = mydist;
                }
                String d0 = mythick.ToString();

                // Non-tube classes get only a length-based name and adjacent-face angles. The
                // continue skips the profile dispatch and Angle.
                if (myclass != "tube")
                {
                    RenameOther(mycomp, lg);
                    AngleAll(mycomp, bb0, bb1, mybody.Faces.Count, mybody, maframe, maxface, maxedge);
                    continue;
                }
                // Round tubes need at least two diameters for a wall thickness. For example, 60.3
                // and 53.1 give (60.3 - 53.1) / 2 = 3.6. With fewer diameters the name falls
                // through to the later tests.
                if (profilName == SpaceClaim.Api.V22.Examples.Properties.Resources.RenameTubeRondText && mydia.Count >= 2)
                    RenameRond(mycomp, profilName, mydia[0], (mydia[0] - mydia[1]) / 2, lg, mybody);
                else if (profilName == "HEA" | profilName == "HEB" | profilName == "IPE" | profilName == "IPN" | profilName == "UPN" | profilName == "UPE")
                    RenameHI(mycomp, profilName, bb0, lg, mybody);
                else if (profilName == SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereCarreText | profilName == SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText)
                    RenameCorniere(mycomp, profilName, bb0, bb1, d0, lg, mybody);
                else if (profilName == "T")
                    RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);
                else
                    Rename(mycomp, profilName, bb0, bb1, d0, lg, mybody);
                // Runs for every tube, whatever Rename helper was chosen.
                Angle(mycomp, profilName, mybody.Faces.Count, mybody, maframe);
            }
        }

        /// <summary>
        /// Keeps the current template name and replaces only its length suffix. lg is parsed back
        /// and rounded to whole millimetres first.
        /// </summary>
        private static void RenameOther(IComponent mycomp, String lg)
        {   
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;

            String l = System.Math.Round(double.Parse(lg)).ToString();
            // A trailing "-L" plus digits is removed before the new suffix is added, so repeated
            // runs do not stack suffixes. For example, "Plat-L1199" with length 1200 becomes
            // "Plat-L1200".
            String t = System.Text.RegularExpressions.Regex.Replace(mycomp.Master.Template.Name, @"-L\d+$", "") + "-L" + l;
            mycomp.Master.Template.Name = t;

            // The same set-or-create pattern appears in every helper. The indexer is used only
            // when the key exists; otherwise CustomPartProperty.Create adds the property to the
            // master part.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = l;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", l);
            }
           
        }

        /// <summary>
        /// Builds "profile_size1xsize2xthickness-Llength". For example, P with bb0 "40.0001", bb1
        /// "19.9998", d0 "2.03" and lg "1200" gives "P_40x20x2-L1200".
        /// </summary>
        private static void Rename(IComponent mycomp,String profilName,String bb0,String bb1, String d0, String lg, IDesignBody mybody)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            String b0 = System.Math.Round(double.Parse(bb0)).ToString();
            String b1 = System.Math.Round(double.Parse(bb1)).ToString();
            // The thickness keeps one decimal, unlike the whole-millimetre sizes: 2.03 becomes 2
            // and 2.46 becomes 2.5.
            String d00 = System.Math.Round(double.Parse(d0),1).ToString();
            String l = System.Math.Round(double.Parse(lg)).ToString();            

            String t = profilName + "_" + b0 + "x" + b1 + "x" + d00 + "-L" + l;
            mycomp.Master.Template.Name = t;

            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = l;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", l);
            }
            // Among these helpers, only this one writes ProfilName back to the part.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName"))
             {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
             }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);  
            }

        }

        /// <summary>
        /// Builds the profile name directly followed by the middle bounding size, with no
        /// separator. For example, "HEA" with bb0 "190.0002" and lg "1500" gives "HEA190-L1500".
        /// </summary>
        private static void RenameHI(IComponent mycomp, String profilName, String bb0, String lg, IDesignBody mybody)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;

            String programData = @"C:\ProgramData\SpaceClaim\AddIns\GUICADTools\";
            String AddInName = "Tube_v25r1";
            String Path = programData + AddInName + @"\zh-Hans\";

            String b0 = System.Math.Round(double.Parse(bb0)).ToString();
            String l = System.Math.Round(double.Parse(lg)).ToString();

            String t = profilName + b0 + "-L" + l;
            mycomp.Master.Template.Name = t;

            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = l;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", l);
            }
            
        }
        /// <summary>
        /// The diameter and wall thickness are rounded to one decimal, while lg is used as passed;
        /// the caller has already rounded it. For example, 60.3 and 3.6 give "P_60.3x3.6-L1200".
        /// </summary>
        private static void RenameRond(IComponent mycomp, String profilName, Double dia1, Double ep,String lg, IDesignBody mybody)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            String programData = @"C:\ProgramData\SpaceClaim\AddIns\GUICADTools\";
            String AddInName = "Tube_v25r1";
            String Path = programData + AddInName + @"\zh-Hans\";

            dia1 = System.Math.Round(dia1,1);
            ep = System.Math.Round(ep, 1);

            String t = profilName + "_" + dia1.ToString() + "x" + ep.ToString() + "-L" + lg;
            mycomp.Master.Template.Name = t;

            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = lg;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", lg);
            }
        }

        /// <summary>
        /// Same name pattern as Rename, but the thickness is rounded to a whole millimetre: d0
        /// "2.6" gives 3, where Rename would give 2.6.
        /// </summary>
        private static void RenameCorniere( IComponent mycomp,String profilName, String bb0, String bb1, String d0, String lg, IDesignBody mybody)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            String programData = @"C:\ProgramData\SpaceClaim\AddIns\GUICADTools\";
            String AddInName = "Tube_v25r1";
            String Path = programData + AddInName + @"\zh-Hans\";

            String b0 = System.Math.Round(double.Parse(bb0)).ToString();
            String b1 = System.Math.Round(double.Parse(bb1)).ToString();
            String d00 = System.Math.Round(double.Parse(d0)).ToString();
            String l = System.Math.Round(double.Parse(lg)).ToString();

            String t = profilName + "_" + b0 + "x" + b1 + "x" + d00 + "-L" + l;
            mycomp.Master.Template.Name = t;
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = l;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", l);
            }
            
        }
        /// <summary>
        /// Same rounding and name pattern as RenameCorniere. ProfilName is not rewritten here.
        /// </summary>
        private static void RenameT(IComponent mycomp, String profilName, String bb0, String bb1, String d0, String lg, IDesignBody mybody)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            String programData = @"C:\ProgramData\SpaceClaim\AddIns\GUICADTools\";
            String AddInName = "Tube_v25r1";
            String Path = programData + AddInName + @"\zh-Hans\";

            String b0 = System.Math.Round(double.Parse(bb0)).ToString();
            String b1 = System.Math.Round(double.Parse(bb1)).ToString(); ;
            String d00 = System.Math.Round(double.Parse(d0)).ToString();
            String l = System.Math.Round(double.Parse(lg)).ToString();

            String t = profilName + "_" + b0 + "x" + b1 + "x" + d00 + "-L" + l;
            mycomp.Master.Template.Name = t;
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = l;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", l);
            }
            
        }
        /// <summary>
        /// Computes the two end angles of a tube. Each profile block picks planar faces by its own
        /// edge-count (and sometimes area) filter. If exactly two faces match, each angle is how
        /// far that face's normal is from square to DirY: |angle in degrees - 90|.
        /// </summary>
        private static void Angle(IComponent mycomp, String profilName, Int32 nballfaces, IDesignBody mybody, Frame maframe)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            List<IDesignFace> myface = new List<IDesignFace>();
            List<IDesignFace> myallfaces = new List<IDesignFace>();
            List<double> myanglea = new List<double>();
            List<double> myangleb = new List<double>();
            double myangle1 = 0;
            double myangle2 = 0;
            double mydeg1 = 0;
            double mydeg2 = 0;
            // The square and rectangular tube labels come from resources; the later blocks compare
            // against literal profile texts.
            if (profilName == SpaceClaim.Api.V22.Examples.Properties.Resources.RenameTubeCarreText | profilName == SpaceClaim.Api.V22.Examples.Properties.Resources.RenameTubeRectangleText)
            {
                Dictionary<IDesignFace, double> mydic = new Dictionary<IDesignFace, double>();
                List<IDesignFace> mylist = new List<IDesignFace>();
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    mydic.Add(myfacesr, myfacesr.Shape.Area);
                    myallfaces.Add(myfacesr);
                    double myedges = myfacesr.Edges.Count;
                    // Matches planar faces with exactly 16 edges and an area below 0.03.
                    if (myedges == 16 & myfacesr.Shape.Area < 0.03 )
                    {
                        myface.Add(myfacesr);
                    }
                }
                // Any count other than two, including several matches, sets both angles to 0.
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    // A NaN result from AngleBetween, detected by its text form, counts as 90.
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        // A normal along DirY (0°) or against it (180°) gives 90; a normal at 45°
                        // gives |45 - 90| = 45.
                        mydeg1 = Math.Abs((180* myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }

            // Round tubes match planar faces with exactly 2 edges and an area below 0.03.
            if (profilName == "Tube rond")
            {
                Dictionary<IDesignFace, double> mydic = new Dictionary<IDesignFace, double>();
                List<IDesignFace> mylist = new List<IDesignFace>();
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    mydic.Add(myfacesr, myfacesr.Shape.Area);
                    double myedges = myfacesr.Edges.Count;
                    if (myedges == 2 & myfacesr.Shape.Area < 0.03)
                    {
                        myface.Add(myfacesr);
                    }
                }
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    

                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }
            // T sections match planar faces with exactly 10 edges and an area below 0.03.
            if (profilName == "T")
            {
                Dictionary<IDesignFace, double> mydic = new Dictionary<IDesignFace, double>();
                List<IDesignFace> mylist = new List<IDesignFace>();
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    mydic.Add(myfacesr, myfacesr.Shape.Area);
                    double myedges = myfacesr.Edges.Count;
                    if (myedges == 10 & myfacesr.Shape.Area < 0.03)
                    {
                        myface.Add(myfacesr);
                    }
                }
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    

                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }

            // HEA, HEB and IPE match planar faces with exactly 16 edges, with no area limit.
            if (profilName == "HEA" | profilName == "HEB" | profilName== "IPE")
            {
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    double myedges = myfacesr.Edges.Count;
                    if (myedges == 16 )
                    {
                        myface.Add(myfacesr);
                    }
                }
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    
                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }

            // UPN matches planar faces with exactly 12 edges.
            if (profilName == "UPN")
            {
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    double myedges = myfacesr.Edges.Count;
                    if (myedges == 12)
                    {
                        myface.Add(myfacesr);
                    }
                }
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }

            // IPN matches planar faces with exactly 20 edges.
            if (profilName == "IPN")
            {
                Dictionary<IDesignFace, double> mydic = new Dictionary<IDesignFace, double>();
                List<IDesignFace> mylist = new List<IDesignFace>();
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    mydic.Add(myfacesr, myfacesr.Shape.Area);
                    myallfaces.Add(myfacesr);
                    double myedges = myfacesr.Edges.Count;
                    if (myedges == 20)
                    {
                        myface.Add(myfacesr);
                    }
                }
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }

            // This angle profile matches planar faces with 7 or 9 edges.
            if (profilName == "Cornière rectangle")
            {
                Dictionary<IDesignFace, double> mydic = new Dictionary<IDesignFace, double>();
                List<IDesignFace> mylist = new List<IDesignFace>();
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    mydic.Add(myfacesr, myfacesr.Shape.Area);
                    myallfaces.Add(myfacesr);
                    double myedges = myfacesr.Edges.Count;
                    if (myedges == 7 | myedges == 9)
                    {
                        myface.Add(myfacesr);
                    }
                }
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }
            // Same 7-or-9-edge filter as the other angle profile.
            if (profilName == "Cornière carré")
            {
                Dictionary<IDesignFace, double> mydic = new Dictionary<IDesignFace, double>();
                List<IDesignFace> mylist = new List<IDesignFace>();
                foreach (IDesignFace myfacesr in mybody.Faces)
                {
                    if (myfacesr.Shape.Geometry.GetType().Name != "Plane")
                        continue;
                    mydic.Add(myfacesr, myfacesr.Shape.Area);
                    myallfaces.Add(myfacesr);
                    double myedges = myfacesr.Edges.Count;
                    if (myedges == 7 | myedges == 9)
                    {
                        myface.Add(myfacesr);
                    }
                }
                if (myface.Count == 2)
                {
                    SurfaceEvaluation myframe0 = myface[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal0 = myframe0.Normal.UnitVector.Direction;
                    SurfaceEvaluation myframe1 = myface[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Direction normal1 = myframe1.Normal.UnitVector.Direction;
                    myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                    if (myangle1.ToString() == "NaN")
                    {
                        mydeg1 = 90;
                    }
                    else
                    {
                        mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                    }
                    myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                    if (myangle2.ToString() == "NaN")
                    {
                        mydeg2 = 90;
                    }
                    else
                    {
                        mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                    }
                }
                else
                {
                    mydeg1 = 0;
                    mydeg2 = 0;
                }
            }
            // Angles are rounded to whole degrees. A profile named by no block, such as UPE, keeps
            // 0 for both and writes "0".
            String dg1 = System.Math.Round(mydeg1).ToString();
            String dg2 = System.Math.Round(mydeg2).ToString();
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle1"))
            {
                mycomp.Content.Master.CustomProperties["Angle1"].Value = dg1;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle1", dg1);
            }
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle2"))
            {
                mycomp.Content.Master.CustomProperties["Angle2"].Value = dg2;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle2", dg2);
            }


        }

        /// <summary>
        /// Computes end angles for non-tube parts from the planar faces next to the largest face,
        /// with the same |degrees - 90| formula and NaN-as-90 rule as Angle.
        /// </summary>
        private static void AngleAll(IComponent mycomp,String bb0, String bb1, Int32 nballfaces, IDesignBody mybody, Frame maframe, IDesignFace maxface, IDesignEdge maxedge)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            List<IDesignFace> myface = new List<IDesignFace>();
            List<IDesignFace> myallfaces = new List<IDesignFace>();
            List<double> myanglea = new List<double>();
            List<double> myangleb = new List<double>();
            List<double> mydeglist = new List<double>();
            List<IDesignFace> myAdjacentFaces = new List<IDesignFace>();
            double myangle1 = 0;
            double myangle2 = 0;
            double mydeg1 = 0;
            double mydeg2 = 0;
            // Only planar neighbours of the largest face are kept as candidates.
            ICollection<IDesignFace> myadjacentface = maxface.AdjacentFaces;
            foreach (IDesignFace myfacesr in myadjacentface)
            {
                if (myfacesr.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Plane")
                    continue;
                myAdjacentFaces.Add(myfacesr);
            }
            // Exactly two planar neighbours are required; any other count writes 0 for both
            // angles.
            if (myAdjacentFaces.Count == 2)
            {
                SurfaceEvaluation myframe0 = myAdjacentFaces[0].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                Direction normal0 = myframe0.Normal.UnitVector.Direction;
                SurfaceEvaluation myframe1 = myAdjacentFaces[1].Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                Direction normal1 = myframe1.Normal.UnitVector.Direction;
                myangle1 = AddInHelper.AngleBetween(maframe.DirY, normal0);
                if (myangle1.ToString() == "NaN")
                {
                    mydeg1 = 90;
                }
                else
                {
                    mydeg1 = Math.Abs((180 * myangle1 / Math.PI) - 90);
                }
                myangle2 = AddInHelper.AngleBetween(maframe.DirY, normal1);
                if (myangle2.ToString() == "NaN")
                {
                    mydeg2 = 90;
                }
                else
                {
                    mydeg2 = Math.Abs((180 * myangle2 / Math.PI) - 90);
                }
            }
            else
            {
                mydeg1 = 0;
                mydeg2 = 0;
            }
            // Rounded to whole degrees and written as Angle1 and Angle2, created on the master
            // part when absent.
            String dg1 = System.Math.Round(mydeg1).ToString();
            String dg2 = System.Math.Round(mydeg2).ToString();
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle1"))
            {
                mycomp.Content.Master.CustomProperties["Angle1"].Value = dg1;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle1", dg1);
            }
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle2"))
            {
                mycomp.Content.Master.CustomProperties["Angle2"].Value = dg2;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle2", dg2);
            }


        }
    }
}
