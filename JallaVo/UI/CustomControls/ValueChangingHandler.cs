namespace JallaVo.UI.CustomControls
{
    /// <summary>
    /// Handles TextParamsEditor.ValueChanging; the handler may reject or replace the new value.
    /// </summary>
    public delegate void ValueChangingHandler(object sender, ValueChangingEventArgs e);
}
