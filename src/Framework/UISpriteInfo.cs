namespace Framework
{
    /// <summary>
    /// A sprite picked from an atlas, as SelecctTexInfo keeps it.
    /// </summary>
    public class UISpriteInfo
    {
    }
}
