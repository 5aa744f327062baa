namespace PanelDefinition2
{
    /// <summary>
    /// Classifies a value by its .NET type; null, strings and all other types are neither.
    /// </summary>
    public static class CDotNetDataType
    {
        public static bool IsIntegral(object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort ||
                   value is int || value is uint || value is long || value is ulong;
        }

        public static bool IsNumeric(object value)
        {
            return IsIntegral(value) || value is float || value is double || value is decimal;
        }
    }
}
