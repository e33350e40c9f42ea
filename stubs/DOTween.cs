// Stands in for DOTween (DG.Tweening). A plain stand-in: src/ only imports the namespace and calls
// nothing, so this one empty type makes the namespace exist.
namespace DG.Tweening
{
    public static class DOTweenPlaceholder
    {
    }
}
