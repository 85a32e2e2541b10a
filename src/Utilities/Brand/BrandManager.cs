namespace Mirilix.Utilities.Brand {
    using System.Drawing;

    /// <summary>
    /// The company's brand. The logo is a blank placeholder and the address a placeholder.
    /// </summary>
    public static class BrandManager {
        public static Image LogoLong {
            get { return new Bitmap(120, 40); }
        }

        public static string CompanyURL {
            get { return "http://www.example.com/"; }
        }
    }
}
