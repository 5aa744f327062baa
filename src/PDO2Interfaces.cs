/*
 * Declares an internal class with no members.
 */
namespace PanelDefinition2
{
    class PDO2Interfaces
    {
    }
}
