namespace MMInterfaces
{
    /// <summary>
    /// Implemented by the helper library that asks ArcFM for its licence.
    /// </summary>
    public interface ILicenseInitializer
    {
        bool Initialize();
    }
}
