/*
 * Starts the add-in as the host does and checks that every command named in its ribbon XML is
 * registered with a text. It also checks that classification stays disabled before activation, and
 * that the options page, two geometry property displays and two form handlers are registered.
 */
using System.Linq;
using System.Xml.Linq;
using SpaceClaim.Api.V22;
using Xunit;

namespace Tube_v25r1.Tests
{
    public class StartTests
    {
        [Fact]
        public void AddInStartsAsTheHostStartsIt()
        {
            var addIn = AddIn.Start();
            var ribbon = XDocument.Parse(addIn.GetCustomUI());
            // Collects the command attribute from elements at any depth of the ribbon, dropping
            // elements that have none.
            var names = ribbon.Descendants().Select(e => (string)e.Attribute("command")).Where(n => n != null).ToList();
            Assert.True(names.Count > 80);
            foreach (var name in names)
            {
                var command = Command.GetCommand(name);
                Assert.True(command != null, name);
                Assert.False(string.IsNullOrEmpty(command.Text), name);
            }
            var classify = Command.GetCommand("Tube_v25r1.ClassifyScript");
            classify.Update();
            Assert.False(classify.IsEnabled);
            Assert.Contains(SpaceClaim.Api.V22.Application.OptionsPages, p => p.Command.Name == "Tube_v25r1.WeldmentsOptionsPage");
            Assert.Equal(2, SpaceClaim.Api.V22.Application.PropertyDisplays.Count(d => d.Category == "Geometry"));
            Assert.Equal(2, SpaceClaim.Api.V22.Application.FormHandlers.Count);
        }
    }
}
