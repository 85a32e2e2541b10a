namespace Mirilix.SDK {
    using System.Collections;

    /// <summary>
    /// A paper size of the converter, in inches.
    /// </summary>
    public class Media {
        public Media (string mediaName, double width, double height, bool display) {
            MediaName   = mediaName;
            Width       = width;
            Height      = height;
            Display     = display;
        }

        public string MediaName { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
        /// <summary>
        /// Whether the media is offered in the paper size list.
        /// </summary>
        public bool Display { get; private set; }

        public override string ToString () {
            return MediaName;
        }

        /// <summary>
        /// The converter's paper list
        /// </summary>
        internal static ArrayList PaperList () {
            return new ArrayList {
                new Media("Letter", 8.5, 11, true),
                new Media("Legal", 8.5, 14, true),
                new Media("Tabloid", 11, 17, true),
                new Media("A4", 8.27, 11.69, true),
                new Media("A3", 11.69, 16.54, true),
                new Media("ARCH D", 24, 36, true),
                new Media("ARCH E", 36, 48, true),
                new Media("Envelope #10", 4.125, 9.5, false)
            };
        }
    }
}
