// Part of the plain stand-in for Unity's engine API: GUIUtility (the system clipboard, kept in memory).
namespace UnityEngine
{
    public partial class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}
