namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
    /// <summary>
    /// Log type
    /// </summary>
    public enum LogType
    {
        DEBUG,
        INFORMATION
    }
}
