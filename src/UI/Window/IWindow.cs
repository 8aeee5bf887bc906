namespace elbeRo.UI.Window
{
    /// <summary>
    /// A window under the MenuManager; Object is its game object, whose name is the window's name.
    /// </summary>
    public interface IWindow
    {
        UnityEngine.Object Object { get; }
    }
}
