namespace Mirilix.SDK {
    /// <summary>
    /// Where a page setup takes its values from. The values match the UsePageSetup setting.
    /// </summary>
    public enum pbPageSetupTypeEnu { pbNative, pbCustom, pbGlobal }
}
