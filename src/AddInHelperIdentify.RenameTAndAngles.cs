/*
 * Writes naming and measurement data onto the master part behind a component. One method builds a
 * size-based name and description from rounded numeric strings. Two others pick certain planar
 * faces of a body and turn the angle between each face normal and a reference direction into a
 * whole-degree string. All three return at once when no window is active. Each stores its results
 * the same way: it overwrites a custom property's value when the key exists and creates the
 * property otherwise. Angle picks faces by profile label and edge count, while AngleTubeRond uses
 * one fixed rule and a direction supplied by the caller.
 */
using SpaceClaim.AddInLibrary;
using SpaceClaim.Api.V22;
using System;
using System.Collections.Generic;

namespace SpaceClaim.Api.V22.Examples
{
    public static partial class AddInHelperIdentify
    {

        /// <summary>
        /// Builds the text profilName, separator, bb0 x bb1 x d0, with each number rounded to a
        /// whole value, optionally followed by "-L" and the rounded length. Example with separator
        /// "-", profilName "T", bb0 "40.2", bb1 "20", d0 "2.5" and lg "1234.6": rounding gives 40,
        /// 20, 2 (midpoints go to even) and 1235. The result is "T-40x20x2-L1235", or "T-40x20x2"
        /// without the length option.
        /// </summary>
        static void RenameT(IComponent mycomp, string profilName, string bb0, string bb1, string d0, string lg, IDesignBody mybody)
        {

            Window activeWindow = Window.ActiveWindow;
            // Without an active window nothing is renamed and no property is written. The return
            // comes before any parsing, so bad input does not throw in that case.
            if (activeWindow == null)
                return;

            // The separator is read from user settings on each call, so components renamed under
            // different settings get differently joined names.
            string myseparateur = Properties.Settings.Default.comboBoxSeparateur;
            string bb0_ex = Math.Round(Double.Parse(bb0)).ToString();
            string bb1_ex = Math.Round(Double.Parse(bb1)).ToString();
            // d0 is rounded to a whole number here, so a d0 of 2.5 and a d0 of 1.5 both appear as
            // 2 in the name.
            string epaisseur_tole_ex = Math.Round(Double.Parse(d0)).ToString();
            string longueur_tube_ex = Math.Round(Double.Parse(lg)).ToString();

            // The rename mode setting decides which name is written. The suffix mode sets the
            // component master's Name, and the rename mode sets the master's Template name. If the
            // setting equals neither resource text, no name changes, but the custom properties
            // below are still written.
            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.SuffixText)
            {
                // The length flag is tested twice rather than with else, so exactly one of the two
                // branches runs while the setting holds a boolean.
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Name = profilName + myseparateur + bb0_ex + "x" + bb1_ex + "x" + epaisseur_tole_ex + "-L" + longueur_tube_ex;
                }

                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Name = profilName + myseparateur + bb0_ex + "x" + bb1_ex + "x" + epaisseur_tole_ex;
                }
            }


            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.RenameText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Template.Name = profilName + myseparateur + bb0_ex + "x" + bb1_ex + "x" + epaisseur_tole_ex + "-L" + longueur_tube_ex;
                }

                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Template.Name = profilName + myseparateur + bb0_ex + "x" + bb1_ex + "x" + epaisseur_tole_ex;
                }
            }




            // Longueur always receives the rounded length, whichever length option is set. It is
            // stored on mycomp.Content.Master, which is reached by a different path than the
            // mycomp.Master used for the name.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = longueur_tube_ex;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", longueur_tube_ex);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);
            }


            // ProfilDescription never includes the length, so it stays the same for two pieces of
            // one section cut to different lengths, while their names may differ.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
            {
                mycomp.Content.Master.CustomProperties["ProfilDescription"].Value = profilName + myseparateur + bb0_ex + "x" + bb1_ex + "x" + epaisseur_tole_ex;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilDescription", profilName + myseparateur + bb0_ex + "x" + bb1_ex + "x" + epaisseur_tole_ex);
            }
        }


        /// <summary>
        /// Chooses a face rule from profilName, collects the planar faces of mybody that meet it,
        /// and turns up to two of them into angle strings. Each face's surface is evaluated at
        /// parameter (0, 0), and its normal is measured against maframe.DirY with
        /// AddInHelper.AngleBetween. The result in radians becomes |degrees − 90|, rounded to a
        /// whole number. One face fills Angle1 and sets Angle2 to "??"; two faces fill both; none
        /// gives "??" twice; three or more leave both empty. A NaN angle becomes "?".
        /// </summary>
        static void Angle(IComponent mycomp, string profilName, int nballfaces, IDesignBody mybody, SpaceClaim.Api.V22.Geometry.Frame maframe)

        {

            Window activeWindow = Window.ActiveWindow;
            if (activeWindow == null)
                return;

            // Every profile branch below adds to this one list, and nothing clears it, so the
            // counts are only meaningful when profilName matches a single branch.
            List<IDesignFace> myexternalorthogonalfaces = new List<IDesignFace>();
            double myangle1_radian = 0;
            double myangle2_radian = 0;
            // The strings start empty. They are written as they stand when no branch matches or
            // when a branch collects more than two faces.
            string myangle1_degre = "";
            string myangle2_degre = "";

            // The square and rectangle tube labels, like the two L labels further down, are read
            // from settings. The T, HEA, HEB, IPE, UPN and IPN labels are fixed text.
            if (profilName == Properties.Settings.Default.profilname_squaretube | profilName == Properties.Settings.Default.profilname_rectangletube)
            {


                foreach (IDesignFace face in mybody.Faces)
                {
                    // Faces are filtered by the runtime class name of their geometry, so only
                    // geometry whose type is named exactly Plane is kept and every other surface
                    // type is skipped.
                    if (face.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }

                    double _myface_nbr_edges_ = face.Edges.Count;
                    // A tube face qualifies only with exactly 16 edges and an area below 0.03 in
                    // the API's area units.
                    if (_myface_nbr_edges_ == 16 & face.Shape.Area < 0.03)
                    {
                        myexternalorthogonalfaces.Add(face);
                    }
                }
                if (myexternalorthogonalfaces.Count == 1)
                {
                    // The normal taken at parameter (0, 0) stands for the whole face, because a
                    // plane has the same normal everywhere.
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        // Worked values: an angle of π/2 gives |90 − 90| = 0, π/4 gives |45 − 90|
                        // = 45, and both 0 and π give 90. The stored number is therefore how far
                        // the normal is from perpendicular to DirY, and a normal parallel or
                        // opposite to DirY reads 90 either way.
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }
                    // With a single qualifying face there is no second normal, so Angle2 gets the
                    // same "??" marker used when no face qualifies.
                    myangle2_degre = "??";





                }

                // Angle1 and Angle2 follow the order in which mybody.Faces yields the two faces,
                // so a change in that order swaps the two properties.
                if (myexternalorthogonalfaces.Count == 2)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }

                    myangle2_radian = AddInHelper.AngleBetween(maframe.DirY, mybase1_DirX);

                    if (double.IsNaN(myangle2_radian))
                    {
                        myangle2_degre = "?";
                    }
                    else
                    {
                        myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                    }

                }

                // When no face qualifies, both strings become "??". A count of three or more
                // matches none of the three tests and leaves the empty strings.
                if (myexternalorthogonalfaces.Count == 0)
                {
                    myangle1_degre = "??";
                    myangle2_degre = "??";
                }
            }

            // The T branch repeats the same steps with a 10-edge rule and the same 0.03 area
            // limit.
            if (profilName == "T")
            {



                foreach (IDesignFace face in mybody.Faces)
                {
                    if (face.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }



                    double _myface_nbr_edges_ = face.Edges.Count;
                    if (_myface_nbr_edges_ == 10 & face.Shape.Area < 0.03)
                    {
                        myexternalorthogonalfaces.Add(face);
                    }
                }
                if (myexternalorthogonalfaces.Count == 1)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation mySommet0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction myFace0DirY = mySommet0.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, myFace0DirY);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }
                    myangle2_degre = "??";

                }

                if (myexternalorthogonalfaces.Count == 2)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }

                    myangle2_radian = AddInHelper.AngleBetween(maframe.DirY, mybase1_DirX);

                    if (double.IsNaN(myangle2_radian))
                    {
                        myangle2_degre = "?";
                    }
                    else
                    {
                        myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                    }
                }

                if (myexternalorthogonalfaces.Count == 0)
                {
                    myangle1_degre = "??";
                    myangle2_degre = "??";
                }

            }






            // HEA, HEB and IPE share one rule: planar faces with exactly 16 edges. This is the
            // tube edge count without the tube area check.
            if (profilName == "HEA" | profilName == "HEB" | profilName == "IPE")
            {




                foreach (IDesignFace face in mybody.Faces)
                {
                    if (face.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    double _myface_nbr_edges_ = face.Edges.Count;
                    if (_myface_nbr_edges_ == 16)
                    {
                        myexternalorthogonalfaces.Add(face);
                    }
                }

                if (myexternalorthogonalfaces.Count == 1)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }
                    myangle2_degre = "??";
                }

                if (myexternalorthogonalfaces.Count == 2)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }

                    myangle2_radian = AddInHelper.AngleBetween(maframe.DirY, mybase1_DirX);

                    if (double.IsNaN(myangle2_radian))
                    {
                        myangle2_degre = "?";
                    }
                    else
                    {
                        myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                    }
                }

                if (myexternalorthogonalfaces.Count == 0)
                {
                    myangle1_degre = "??";
                    myangle2_degre = "??";

                }
            }

            // UPN keeps planar faces with exactly 12 edges, again with no area limit.
            if (profilName == "UPN")
            {


                foreach (IDesignFace face in mybody.Faces)
                {
                    if (face.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }
                    double myface_nbr_edges = face.Edges.Count;
                    if (myface_nbr_edges == 12)
                    {
                        myexternalorthogonalfaces.Add(face);
                    }
                }

                if (myexternalorthogonalfaces.Count == 1)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }
                    myangle2_degre = "??";
                }

                if (myexternalorthogonalfaces.Count == 2)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }

                    myangle2_radian = AddInHelper.AngleBetween(maframe.DirY, mybase1_DirX);

                    if (double.IsNaN(myangle2_radian))
                    {
                        myangle2_degre = "?";
                    }
                    else
                    {
                        myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                    }
                }

                if (myexternalorthogonalfaces.Count == 0)
                {
                    myangle1_degre = "??";
                    myangle2_degre = "??";
                }
            }
            // IPN keeps planar faces with exactly 20 edges, with no area limit.
            if (profilName == "IPN")
            {


                foreach (IDesignFace face in mybody.Faces)
                {
                    if (face.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }

                    double _myface_nbr_edges = face.Edges.Count;
                    if (_myface_nbr_edges == 20)
                    {
                        myexternalorthogonalfaces.Add(face);
                    }
                }


                if (myexternalorthogonalfaces.Count == 1)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }
                    myangle2_degre = "??";

                }

                if (myexternalorthogonalfaces.Count == 2)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }

                    myangle2_radian = AddInHelper.AngleBetween(maframe.DirY, mybase1_DirX);
                    if (double.IsNaN(myangle2_radian))
                    {
                        myangle2_degre = "?";
                    }
                    else
                    {
                        myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                    }

                }

                if (myexternalorthogonalfaces.Count == 0)
                {
                    myangle1_degre = "??";
                    myangle2_degre = "??";
                }


            }

            // The L label from settings accepts planar faces with either 7 or 9 edges. The
            // rectangle variant below uses the identical rule.
            if (profilName == Properties.Settings.Default.profilname_L)
            {


                foreach (IDesignFace face in mybody.Faces)
                {
                    if (face.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }

                    double _myface_nbr_edges_ = face.Edges.Count;
                    if (_myface_nbr_edges_ == 7 | _myface_nbr_edges_ == 9)
                    {
                        myexternalorthogonalfaces.Add(face);
                    }
                }

                if (myexternalorthogonalfaces.Count == 1)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }
                    myangle2_degre = "??";

                }

                if (myexternalorthogonalfaces.Count == 2)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }

                    myangle2_radian = AddInHelper.AngleBetween(maframe.DirY, mybase1_DirX);

                    if (double.IsNaN(myangle2_radian))
                    {
                        myangle2_degre = "?";
                    }
                    else
                    {
                        myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                    }


                }

                if (myexternalorthogonalfaces.Count == 0)
                {
                    myangle1_degre = "??";
                    myangle2_degre = "??";

                }
            }




            if (profilName == Properties.Settings.Default.profilname_Lrectangle)
            {


                foreach (IDesignFace face in mybody.Faces)
                {
                    if (face.Shape.Geometry.GetType().Name != "Plane")
                    {
                        continue;
                    }

                    double _myface_nbr_edges_ = face.Edges.Count;
                    if (_myface_nbr_edges_ == 7 | _myface_nbr_edges_ == 9)
                    {
                        myexternalorthogonalfaces.Add(face);
                    }
                }

                if (myexternalorthogonalfaces.Count == 1)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }
                    myangle2_degre = "??";
                }

                if (myexternalorthogonalfaces.Count == 2)
                {
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                    SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                    SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                    myangle1_radian = AddInHelper.AngleBetween(maframe.DirY, mybase0_DirX);

                    if (double.IsNaN(myangle1_radian))
                    {
                        myangle1_degre = "?";
                    }
                    else
                    {
                        myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                    }

                    myangle2_radian = AddInHelper.AngleBetween(maframe.DirY, mybase1_DirX);

                    if (double.IsNaN(myangle2_radian))
                    {
                        myangle2_degre = "?";
                    }
                    else
                    {
                        myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                    }


                }

                if (myexternalorthogonalfaces.Count == 0)
                {
                    myangle1_degre = "??";
                    myangle2_degre = "??";

                }
            }


            // The results are stored as strings, replacing an existing Angle1 value or creating
            // the property. This step runs even when no branch matched, so an unrecognised label
            // writes empty angles.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle1"))
            {
                mycomp.Content.Master.CustomProperties["Angle1"].Value = myangle1_degre;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle1", myangle1_degre);
            }
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle2"))
            {
                mycomp.Content.Master.CustomProperties["Angle2"].Value = myangle2_degre;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle2", myangle2_degre);
            }

        }

        /// <summary>
        /// Performs the same measurement as Angle, but the reference is madir1X instead of a frame
        /// axis, and the face rule is fixed: planar faces with exactly two edges and an area below
        /// 0.03. Only a pair produces angles. Any other count, including a single face, writes "??"
        /// to both properties, so there is no one-face case as in Angle.
        /// </summary>
        static void AngleTubeRond(IComponent mycomp, string profilName, int nballfaces, IDesignBody mybody, SpaceClaim.Api.V22.Geometry.Frame maframe, SpaceClaim.Api.V22.Geometry.Direction madir1X)

        {
            Window activeWindow = Window.ActiveWindow;
            if (activeWindow == null)
                return;


            List<IDesignFace> myexternalorthogonalfaces = new List<IDesignFace>();
            double myangle1_radian = 0;
            double myangle2_radian = 0;
            string myangle1_degre = "";
            string myangle2_degre = "";



            foreach (IDesignFace face in mybody.Faces)
            {
                if (face.Shape.Geometry.GetType().Name != "Plane")
                {
                    continue;
                }

                double _myface_nbr_edges_ = face.Edges.Count;
                // Among planar faces with exactly two edges, the area limit keeps only those below
                // 0.03.
                if (_myface_nbr_edges_ == 2 & face.Shape.Area < 0.03)
                {
                    myexternalorthogonalfaces.Add(face);
                }
            }


            if (myexternalorthogonalfaces.Count == 2)
            {

                SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase0 = myexternalorthogonalfaces[0].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                SpaceClaim.Api.V22.Geometry.Direction mybase0_DirX = myBase0.Normal.UnitVector.Direction;
                SpaceClaim.Api.V22.Geometry.SurfaceEvaluation myBase1 = myexternalorthogonalfaces[1].Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0));
                SpaceClaim.Api.V22.Geometry.Direction mybase1_DirX = myBase1.Normal.UnitVector.Direction;

                // Worked example: if AngleBetween returns 1.396263 rad (80°), the stored text is
                // |80 − 90| = 10.
                myangle1_radian = AddInHelper.AngleBetween(madir1X, mybase0_DirX);

                if (double.IsNaN(myangle1_radian))
                {
                    myangle1_degre = "?";
                }
                else
                {
                    myangle1_degre = Math.Round(Math.Abs(180 * myangle1_radian / Math.PI - 90), 0).ToString();
                }

                myangle2_radian = AddInHelper.AngleBetween(madir1X, mybase1_DirX);

                if (double.IsNaN(myangle2_radian))
                {
                    myangle2_degre = "?";
                }
                else
                {
                    myangle2_degre = Math.Round(Math.Abs(180 * myangle2_radian / Math.PI - 90), 0).ToString();
                }


            }

            // This test is the exact complement of the pair case above, so the angle strings never
            // stay empty in this method.
            if (myexternalorthogonalfaces.Count != 2)
            {
                myangle1_degre = "??";
                myangle2_degre = "??";

            }



            // The properties are written the same way as in Angle, so a later call to either
            // method on the same part overwrites the earlier angles.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle1"))
            {
                mycomp.Content.Master.CustomProperties["Angle1"].Value = myangle1_degre;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle1", myangle1_degre);
            }
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Angle2"))
            {
                mycomp.Content.Master.CustomProperties["Angle2"].Value = myangle2_degre;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Angle2", myangle2_degre);
            }

        }




    }
}
