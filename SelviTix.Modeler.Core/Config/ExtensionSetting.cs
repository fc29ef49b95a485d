namespace SelviTix.Modeler.Core.Config
{
    /// <summary>
    /// A library of extension processors that the user added in the settings.
    /// </summary>
    public class ExtensionSetting
    {
        public string DLLPath { get; set; }
    }
}
