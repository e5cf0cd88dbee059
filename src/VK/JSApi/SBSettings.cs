namespace VK.JSApi
{
    // Маска прав приложения для окна настроек (showSettingsBox): биты прав складываются
    [System.Flags]
    public enum SBSettings
    {
    }
}
