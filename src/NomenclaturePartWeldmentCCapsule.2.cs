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
        private static void RenameOther(IComponent mycomp, String lg)
        {   
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;

            String l = System.Math.Round(double.Parse(lg)).ToString();
            String t = mycomp.Master.Template.Name + "-L" + l;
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

        private static void Rename(IComponent mycomp,String profilName,String bb0,String bb1, String d0, String lg, IDesignBody mybody)
        {
            Window myActiveWindow = Window.ActiveWindow;
            if (myActiveWindow == null)
                return;
            String b0 = System.Math.Round(double.Parse(bb0)).ToString();
            String b1 = System.Math.Round(double.Parse(bb1)).ToString();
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
            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName"))
             {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
             }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);  
            }

        }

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
                    if (myedges == 16 & myfacesr.Shape.Area < 0.03 )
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
            ICollection<IDesignFace> myadjacentface = maxface.AdjacentFaces;
            foreach (IDesignFace myfacesr in myadjacentface)
            {
                if (myfacesr.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Plane")
                    continue;
                myAdjacentFaces.Add(myfacesr);
            }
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
