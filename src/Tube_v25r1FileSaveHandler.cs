/*
 * Declares a savable file type with one extension; SaveFile writes nothing to the given path.
 */
using SpaceClaim.Api.V22.Extensibility;

namespace SpaceClaim.Api.V22.Examples {
    internal class Tube_v25r1FileSaveHandler : FileSaveHandler {
        public Tube_v25r1FileSaveHandler()
            : base("Banana Files", "ban") {
        }

        public override void SaveFile(string path) {
        }
    }
}
