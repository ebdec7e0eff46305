/*
 * A named List<MapLayer>, usable anywhere that list type is, including as a JSON target.
 */
namespace SolnoLor.Entities.Map
{
    public class LayerList : System.Collections.Generic.List<MapLayer>
    {
    }
}
