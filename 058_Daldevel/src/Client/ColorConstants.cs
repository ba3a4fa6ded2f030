/*
 * Holds the app's shared NSColor values as static fields, each chosen once when the class is
 * initialized. On macOS Mojave or later a field takes a color looked up by name; on earlier
 * versions it takes a fixed calibrated RGBA value or a stock NSColor. Static initializers run in
 * declaration order, so a field that reuses another field's value must stay below that field.
 */
using System.Linq;
using AppKit;

namespace Client
{
    /// <summary>
    /// Some colors in this class come from NSColor.FromName and are resolved at runtime.
    /// </summary>
    public static class ColorConstants
    {
        /// <summary>
        /// The same calibrated color is used on every OS version; the components are red, green,
        /// blue and alpha in the 0–1 range.
        /// </summary>
        public static NSColor DarkGreen = NSColor.FromCalibratedRgba(0.019607844f, 0.44313726f, 0f, 1f);

        /// <summary>
        /// Each field calls SystemHelper.GetOSXVersion separately, but all these calls run during
        /// type initialization and the check is not repeated afterwards.
        /// </summary>
        public static NSColor DashboardBoxBorder = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("_textBackgroundColor") : NSColor.FromCalibratedRgba(0.72156864f, 0.72156864f, 0.72156864f, 1f);

        public static NSColor DashboardDarkBackground = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("_controlBackgroundColor") : NSColor.FromCalibratedRgba(0.8666667f, 0.8666667f, 0.8666667f, 1f);

        public static NSColor DefaultBackground = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("_windowBackgroundColor") : NSColor.FromCalibratedRgba(0.986f, 1f, 0.98f, 1f);

        /// <summary>
        /// This is declared before ClickedRibbonButton, which reads it on versions before Mojave;
        /// moving it below that field would leave ClickedRibbonButton null there.
        /// </summary>
        public static NSColor RibbonTabText = NSColor.FromCalibratedRgba(0.8117647f, 0.84705883f, 0.90588236f, 1f);

        /// <summary>
        /// MainWindowBackground and RibbonTabSelectedText reuse this value before Mojave, so it
        /// must stay declared above both.
        /// </summary>
        public static NSColor ClearWindowBackground = NSColor.FromCalibratedRgba(0.17254902f, 0.42745098f, 0.70980394f, 1f);

        /// <summary>
        /// Before Mojave this field refers to the same NSColor object as RibbonTabText, not to a
        /// separate color.
        /// </summary>
        public static NSColor ClickedRibbonButton = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("selectedControlColor") : RibbonTabText;

        /// <summary>
        /// On Mojave or later this uses the same color name as RibbonQuickToolbarButtonDisabled, so
        /// the two look identical there even though their older fallbacks differ.
        /// </summary>
        public static NSColor HoveredRibbonButton = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("controlAccentColor") : NSColor.White;

        /// <summary>
        /// HoveredRibbonItem, RibbonTabBackground and ActionBarBackground all resolve to
        /// controlBackgroundColor on Mojave or later; only their pre-Mojave grays tell them apart.
        /// </summary>
        public static NSColor HoveredRibbonItem = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("controlBackgroundColor") : NSColor.FromCalibratedRgba(0.9529412f, 0.9529412f, 0.9529412f, 1f);

        public static NSColor ToggledRibbonButton = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("grayColor") : NSColor.FromCalibratedRgba(0.98039216f, 0.98039216f, 0.98039216f, 1f);

        public static NSColor MainWindowBackground = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("_underPageBackgroundColor") : ClearWindowBackground;

        public static NSColor RibbonQuickToolbarButtonDisabled = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("controlAccentColor") : NSColor.FromCalibratedRgba(0.38039216f, 0.49803922f, 0.6862745f, 1f);

        public static NSColor RibbonTabBackground = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("controlBackgroundColor") : NSColor.FromCalibratedRgba(0.9254902f, 0.9254902f, 0.9254902f, 1f);

        public static NSColor RibbonTabBorder = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("textColor") : NSColor.FromCalibratedRgba(0.10980392f, 0.30980393f, 0.57254905f, 1f);

        public static NSColor RibbonTabSelectedText = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("_textColor") : ClearWindowBackground;

        public static NSColor ActionBarBackground = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("controlBackgroundColor") : NSColor.FromCalibratedRgba(0.95686275f, 0.95686275f, 0.95686275f, 1f);

        public static NSColor ActionBarBorder = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("windowFrameColor") : NSColor.FromCalibratedRgba(0.8f, 0.8f, 0.8f, 1f);

        public static NSColor ClickedRDMToolbarButton = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("unemphasizedSelectedContentBackgroundColor") : NSColor.FromCalibratedRgba(0.78039217f, 0.78039217f, 0.78039217f, 1f);

        public static NSColor HightlightedGray = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("alternateSelectedControlTextColor") : NSColor.DarkGray;

        public static NSColor Separator = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("windowBackgroundColor") : NSColor.FromCalibratedRgba(0.835f, 0.835f, 0.835f, 1f);

        public static NSColor RDMBaseViewText = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("textBackgroundColor") : NSColor.LightGray;

        /// <summary>
        /// On Mojave or later this uses the same named color as RDMBaseViewText; on older versions
        /// it is a fixed gray rather than NSColor.LightGray.
        /// </summary>
        public static NSColor Border = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("textBackgroundColor") : NSColor.FromCalibratedRgba(0.698f, 0.698f, 0.698f, 1f);

        /// <summary>
        /// Background4 is looked up by name like the other entries; the older fallback is a lighter
        /// gray than the one Border uses.
        /// </summary>
        public static NSColor BorderUnfocused = SystemHelper.GetOSXVersion() >= SystemHelper.OSXMojave ?
            NSColor.FromName("Background4") : NSColor.FromCalibratedRgba(0.827f, 0.827f, 0.827f, 1f);
    }
}
