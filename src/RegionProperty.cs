/*
 * Holds one process-wide byte that any code can read or replace.
 */
namespace PanelDefinition2
{
    public static class RegionProperty
    {
        public static byte RegionPropertyByte { get; set; }
    }
}
