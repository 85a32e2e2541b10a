namespace Mirilix.SDK {
    using Mirilix.Tab;

    /// <summary>
    /// A document of the host application, as the converter sees it.
    /// </summary>
    public abstract class ANativeDoc {
        private APageSetup m_pageSetup;

        /// <summary>
        /// The page setup of this document: the same object on every call.
        /// </summary>
        public APageSetup PageSetup {
            get {
                if(m_pageSetup == null)
                    m_pageSetup = new APageSetup(this);
                return m_pageSetup;
            }
        }

        /// <summary>
        /// The name of the host application
        /// </summary>
        public abstract string AppName { get; }

        // The document's own page setup, as the host keeps it. Lengths are in points.
        public abstract UnitHandlingUpDown.UnitHandlingEnum MeasurementUnit { get; }
        public abstract double TopMargin { get; }
        public abstract double BottomMargin { get; }
        public abstract double LeftMargin { get; }
        public abstract double RightMargin { get; }
        public abstract double Gutter { get; }
        /// <summary>
        /// Left, Right or Top
        /// </summary>
        public abstract string GutterPosition { get; }
        public abstract double PageWidth { get; }
        public abstract double PageHeight { get; }

        /// <summary>
        /// A setting kept inside the document, null when there is none
        /// </summary>
        public abstract string GetVariable (string name);
        public abstract void SetVariable (string name, string value);
    }
}
