namespace lib.ui.control
{
    /// <summary>
    /// What every control of the library offers its view.
    /// </summary>
    public interface UIControl
    {
        void initializeUI();
        void applyAntialiasingText();
    }
}
