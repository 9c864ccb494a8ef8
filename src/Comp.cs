/*
 * Holds, in one mutable object, what is gathered about a single component: the SpaceClaim
 * component itself, an unfolded part with an anchor face, small and large images of the 3D and
 * unfolded views, and values for quantity, material, sizes, profile and costs. Each member is an
 * auto-property with a public getter and setter, and the class has no logic.
 */
using System.Drawing;
using System.ComponentModel;

namespace SpaceClaim.Api.V22.Examples
{
    public class Comp
    {
        /// <summary>
        /// Defaults to 0 until set, as do Ep and NbPlis; the string, image and model members
        /// default to null.
        /// </summary>
        public int CompID { get; set; }
        public IComponent CompSpaceClaim { get; set; }
        public IPart Unfold { get; set; }
        public IDesignFace AnchorFace { get; set; }
        public Image Image3DSmall { get; set; }
        public Image ImageUnfoldSmall { get; set; }
        public Image Image3DLarge { get; set; }
        public Image ImageUnfoldLarge { get; set; }
        public string Name { get; set; }
        public string Qty { get; set; }
        public string Material { get; set; }
        public string Table { get; set; }
        /// <summary>
        /// Ep and NbPlis are the only numeric members besides CompID. Every other measure and cost
        /// is a string, so numbers must be formatted on the way in and parsed before any
        /// arithmetic.
        /// </summary>
        public double Ep { get; set; }
        public string Classification { get; set; }
        public double NbPlis { get; set; }
        public string Masse { get; set; }
        public string Length { get; set; }
        public string Angle1 { get; set; }
        public string Angle2 { get; set; }
        public string Format { get; set; }
        public string Perimeter { get; set; }
        public string NbDecoupe { get; set; }
        public string CuttingTime { get; set; }
        public string CostCutting { get; set; }
        public string CostMaterial { get; set; }
        public string CostBend { get; set; }
        public string CostSheetFormat { get; set; }
        public string Area { get; set; }
        public string Volume { get; set; }
        public string MaxAreaSheet { get; set; }
        public string ProfilType { get; set; }
        public string ProfilName { get; set; }
        public string ProfilDescription { get; set; }
        public string NbBarre { get; set; }
        public string MaxFaceBoxArea { get; set; }
    }
}
