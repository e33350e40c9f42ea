/// <summary>
/// Where a drag stands, as DragShowConsumable reports it to LaunchFlare.
/// </summary>
public enum DragState
{
    None,
    Begin,
    Dragging,
    End
}
