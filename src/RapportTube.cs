/*
 * Plain data holders for the tube report. ProfilType groups the components that share one profile
 * and keeps their bar count and total length as text.
 */
using System.Collections.Generic;

namespace SpaceClaim.Api.V22.Examples
{
    public class Tube
    {
    }

    public class ProfilType
    {
        public string ProfilName { get; set; }
        public List<IComponent> ListProfilComp { get; set; }
        public string NbBarres { get; set; }
        public string TotalLength { get; set; }
    }

    public class ProfilTypeDetails
    {
    }
}
