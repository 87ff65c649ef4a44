namespace QUALETRO.Types
{
    /// <summary>
    /// Type of a subcomponent handled through SubcomponentData.
    /// </summary>
    public enum ModuleType
    {
        Unknown
    }
}
