/*
 * Declares an openable file type with a description and two extensions; OpenFile leaves the target
 * window untouched.
 */
using SpaceClaim.Api.V22.Extensibility;

namespace SpaceClaim.Api.V22.Examples {
    internal class Tube_v25r1FileOpenHandler : FileOpenHandler {
        public Tube_v25r1FileOpenHandler()
            : base("Banana Files", "ban", "banana") {
        }

        public override void OpenFile(string path, Window targetWindow) {
        }
    }
}
