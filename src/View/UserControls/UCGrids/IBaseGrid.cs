namespace DataExtractionTool.View.UserControls.UCGrids
{
    /// <summary>
    /// A grid of the main window: MainView reloads it and switches its editing on and off.
    /// </summary>
    public interface IBaseGrid
    {
        void BindGrid();

        void UpdateIsEnabled(bool newValue);
    }
}
