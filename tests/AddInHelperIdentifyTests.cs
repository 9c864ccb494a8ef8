using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Geometry;
using Xunit;

namespace Tube_v25r1.Tests
{
    /// <summary>The size tables: a body measured as a listed size is tagged, renamed and angled as its row says.</summary>
    public class AddInHelperIdentifyTests
    {
        static string Prop(IDesignBody body, string name)
        {
            var props = body.GetAncestor<IComponent>().Content.Master.CustomProperties;
            return props.ContainsKey(name) ? props[name].Value.ToString() : null;
        }

        [Fact]
        public void SquareTubeRowTagsRenamesAndAngles()
        {
            var doc = Models.NewDocument();
            var body = Models.InComponent(doc, "b", Models.Tube(40, 40, 3, 6, 3, 1000));
            var layer = Layer.Create(doc, "tube carre", System.Drawing.Color.Red);
            var comp = body.GetAncestor<IComponent>();
            AddInHelperIdentify.IdentifyTubeCarre(comp, "40", "40", "3", "1000", body, layer, body.Faces.Count, Frame.Create(Point.Origin, Direction.DirX, Direction.DirZ), "8", "8");
            Assert.Equal(layer, body.Layer);
            Assert.Equal("tube", Prop(body, "classification"));
            Assert.Equal("40x40x3", Prop(body, "ProfilSection"));
            Assert.Equal("1000", Prop(body, "Longueur"));
            Assert.Equal("Tube carré_40x40x3", comp.Template.Name);
            Assert.Equal("90", Prop(body, "Angle1"));
        }

        [Fact]
        public void SizeInNoRowIsLeftUntouched()
        {
            var doc = Models.NewDocument();
            var body = Models.InComponent(doc, "b", Models.Tube(41, 41, 3, 6, 3, 1000));
            var layer = Layer.Create(doc, "tube carre", System.Drawing.Color.Red);
            var comp = body.GetAncestor<IComponent>();
            AddInHelperIdentify.IdentifyTubeCarre(comp, "41", "41", "3", "1000", body, layer, body.Faces.Count, Frame.Create(Point.Origin, Direction.DirX, Direction.DirZ), "8", "8");
            Assert.Equal(doc.DefaultLayer, body.Layer);
            Assert.Null(Prop(body, "classification"));
            Assert.Equal("b", comp.Template.Name);
        }
    }
}
