/*
 * Plain data holder with a settable ProfilDescription string and ListLongueur string list.
 */
using System.Collections.Generic;

namespace SpaceClaim.Api.V22.Examples
{
    public class ImbricationTube
    {
        public string ProfilDescription { get; set; }
        public List<string> ListLongueur { get; set; }
        public ImbricationTube() { }


    }
}
