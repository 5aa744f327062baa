namespace PanelDefinition2
{
    /// <summary>
    /// An instance of a simple object type, carrying that type's data type and restriction.
    /// </summary>
    public class CObjectInstance
    {
        public CObjectInstance(CSimpleObjectType type)
        {
            DataType = type.DataType;
            Restriction = type.Restriction;
        }

        public string DataType { get; private set; }
        public CRestriction Restriction { get; private set; }
    }
}
