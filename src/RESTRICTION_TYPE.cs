/*
 * Kinds of restriction that a CRestriction reports through its Type property.
 */
namespace PanelDefinition2
{
    public enum RESTRICTION_TYPE
    {
        RESTRICTION_ENUM,
        RESTRICTION_NUM_SEQUENCE,
        RESTRICTION_NUMRANGE,
        RESTRICTION_STRINGPATTERN
    }
}
