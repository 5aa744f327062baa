/*
 * Wraps one named data type from a fixed set of type names ("int", "float", "boolean", "dateTime",
 * "string", "long", "unsignedByte", "unsignedByteHex", "null") and provides static helpers that
 * map between those names, .NET types, enum ids and variant-type codes. Instance members pass the
 * stored Name to the matching static method, so each of them throws while Name is unset. Values go
 * through ValueCanBeCast before CastValue converts them, and text goes through Parse, which the
 * CObjectInstance overload sends to a hex form when the object's number-range restriction is hex.
 */
using System;

namespace PanelDefinition2
{
	public class CSimpleDataType : ICloneable
	{
		/// <summary>
		/// Has no member for "unsignedByteHex"; GetDataTypeID casts -1 to this enum for that name
		/// and for any unknown one.
		/// </summary>
		public enum DATATYPEID { dt_boolean, dt_dateTime, dt_float, dt_int, dt_string, dt_unsignedByte, dt_long, dt_null };

		/// <summary>
		/// Written at most once through the Name setter; null means no name has been set yet.
		/// </summary>
		protected string m_Name;

		public CSimpleDataType()
		{
			Name = null;
		}

		public CSimpleDataType( string name )
		{
			Name = name;
		}

		/// <summary>
		/// Goes through the write-once setter on the new instance, so the copied name is checked by
		/// IsValidName again; reading the source's Name throws if the source has none.
		/// </summary>
		protected CSimpleDataType( CSimpleDataType dataType )
		{
			Name = dataType.Name.Clone() as string;
		}

		/// <summary>
		/// Write-once: the setter accepts only a name that IsValidName allows and only while none
		/// is stored, and the getter throws until one is set.
		/// </summary>
		public string Name
		{
			get
			{
				if( m_Name == null )
					throw new Exception( string.Format( "{0} Name is not set", GetType() ) );
				return m_Name;
			}
			set
			{
				if( m_Name == null )
				{
					if( IsValidName( value ) )
						m_Name = value;
					else
						throw new ArgumentException();
				}
				else
					throw new Exception( string.Format( "{0} Name cannot be changed", GetType() ) );
			}
		}

		public DATATYPEID ID
		{
			get
			{
				return GetDataTypeID( Name );
			}
		}

		public object DefaultValue
		{
			get
			{
				return GetDefaultValue( Name );
			}
		}

		/// <summary>
		/// Same value as DefaultValue, because NullValue forwards to GetDefaultValue; for "string"
		/// this is null.
		/// </summary>
		public object GetNullValue
		{
			get
			{
				return NullValue( Name );
			}
		}

		public bool CanBeNull()
		{
			return CanBeNull( Name );
		}

		public bool IsNumeric()
		{
			return IsNumeric( Name );
		}

		/// <summary>
		/// Turns the argument into text first, then parses it as this type, so the static Parse
		/// decides what bad text yields.
		/// </summary>
		public object Parse( object strVal )
		{
			return Parse( System.Convert.ToString( strVal ), Name );
		}

		public bool Validate( object val )
		{
			return Validate( val, Name );
		}

		/// <summary>
		/// Only "string" accepts null; the null branches of ValueCanBeCast, ValueIsDataType and
		/// Validate all rely on this.
		/// </summary>
		public static bool CanBeNull( string dataType )
		{
			return ( dataType == "string" );
		}

		public static bool IsNumeric( string dataType )
		{
			if( dataType == "int" ||
				dataType == "float" ||
				dataType == "long" ||
				dataType == "unsignedByte" ||
				dataType == "unsignedByteHex" )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The "intHex" and "longHex" names that Parse handles are not listed here, so an instance
		/// cannot carry them as its Name.
		/// </summary>
		public static bool IsValidName( string dataType )
		{
			switch( dataType )
			{
				case "int":
				case "float":
				case "boolean":
				case "dateTime":
				case "null":
				case "string":
				case "long":
				case "unsignedByte":
				case "unsignedByteHex":
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the value converted to the .NET type for dataType, or the value unchanged when
		/// ValueCanBeCast refuses it, when it is null, when dataType is unknown or when the
		/// conversion throws. For example, the text "1F" with "unsignedByteHex" gives byte 31.
		/// </summary>
		public  static object CastValue( object val, string dataType )
		{
			if( ValueCanBeCast( val, dataType ) )
			{
				if( val != null )
				{
					try
					{
						switch( dataType )
						{
							case "float":
								return float.Parse( val.ToString() );
							case "int":
								return int.Parse( val.ToString() );
							case "long":
								// Unlike the other numeric cases, this converts the value itself
								// rather than its text.
								return System.Convert.ToInt64( val );
							case "unsignedByte":
								return byte.Parse( val.ToString() );
							case "unsignedByteHex":
								return System.Convert.ToByte( val.ToString(), 16 );
							case "boolean":
							case "dateTime":
							case "string":
							case "null":
								return val;
						}
					}
					catch( Exception )
					{
					}
				}
			}

			return val;
		}

		public static object CastValue( object val, CObjectInstance obj )
		{
			return CastValue( val, obj.DataType );
		}

		/// <summary>
		/// For numeric names, the value is read into a double and range-checked. If the value's
		/// runtime type is none of those listed, a string for instance, max stays 0, which lies
		/// inside every range, so the check passes and CastValue's parse decides. An int 300
		/// checked against "unsignedByte" gives max 300 once the numeric check on the value passes,
		/// so the result is false. A null value can be cast only to "string".
		/// </summary>
		public static bool ValueCanBeCast( object val, string dataType )
		{
			if( val != null )
			{
				Type k = val.GetType();
				double max = 0;
				
				if( IsNumeric( dataType ) && CDotNetDataType.IsNumeric( val ) )
				{
					if( k == typeof( float ) ) max = (float) val;
					if( k == typeof( int ) ) max = (int) val;
					if( k == typeof( byte ) ) max = (byte) val;
					if( k == typeof( Double ) ) max = (Double) val;
					if( k == typeof( Int16 ) ) max = (Int16) val;
					if( k == typeof( long ) ) max = (long) val;
					if( k == typeof( decimal ) ) max = System.Convert.ToDouble( val );
				}

				switch( dataType )
				{
					case "float":
						return ( max >= float.MinValue ) && ( max <= float.MaxValue );
					case "int":
						return ( max >= int.MinValue ) && ( max <= int.MaxValue );
					case "long":
						return ( max >= long.MinValue ) && ( max <= long.MaxValue );
					case "unsignedByte":
					case "unsignedByteHex":
						return ( max >= byte.MinValue ) && ( max <= byte.MaxValue );

					case "boolean":
						return ( k == typeof( bool ) );
					case "dateTime":
						return ( k == typeof( DateTime ) );
					case "string":
						return ( k == typeof( string ) );
					case "null":
						return ( k == typeof( DBNull ) );
				}
				// Unknown type names, "intHex" and "longHex" among them, are never castable.
				return false;
			}
			return CanBeNull( dataType );
		}

		public static object GetDefaultValue( string dataType )
		{
			switch( dataType )
			{
				case "boolean":
					return false;
				case "dateTime":
					// Fixed earliest date used as the default for "dateTime".
					return new DateTime( 1753, 1, 1, 0, 0, 0 );
				case "float":
					return (float) 0;
				case "int":
					return (int) 0;
				case "string":
					return null;
				case "unsignedByte":
					return (byte) 0;
				case "unsignedByteHex":
					return (byte) 0;
				case "long":
					return (long) 0;
				case "null":
					return DBNull.Value;
			}
			return null;
		}
		public static object NullValue( string dataType )
		{
			return GetDefaultValue( dataType );
		}

		/// <summary>
		/// Also accepts uint, ushort and DBNull, though GetDataTypeName has no name for them, so
		/// GetValueDataType reports those as invalid.
		/// </summary>
		public static bool ValueIsSupportedDataType( object val )
		{
			if( val != null )
			{
				Type k = val.GetType();
				return
					k == typeof( bool ) ||
					k == typeof( DateTime ) ||
					k == typeof( float ) ||
					k == typeof( int ) ||
					k == typeof( long ) ||
					k == typeof( uint ) ||
					k == typeof( ushort ) ||
					k == typeof( string ) ||
					k == typeof( DBNull ) ||
					k == typeof( byte );
			}
			return false;
		}

		/// <summary>
		/// Requires an exact runtime-type match with no widening: an int value is neither a "long"
		/// nor a "float".
		/// </summary>
		public static bool ValueIsDataType( object val, string dataType )
		{
			if( val != null )
			{
				Type k = val.GetType();
				switch( dataType )
				{
					case "boolean":
						return ( k == typeof( bool ) );
					case "dateTime":
						return ( k == typeof( DateTime ) );
					case "float":
						return ( k == typeof( float ) );
					case "int":
						return ( k == typeof( int ) );
					case "long":
						return ( k == typeof( long ) );
					case "string":
						return ( k == typeof( string ) );
					case "unsignedByte":
					case "unsignedByteHex":
						return ( k == typeof( byte ) );
					case "null":
						return ( k == typeof( DBNull ) );
				}
				return false;
			}
			return CanBeNull( dataType );
		}

		public static bool ValueIsNumeric( object val )
		{
			if( val != null )
			{
				Type k = val.GetType();
				return
					k == typeof( float ) ||
					k == typeof( int ) ||
					k == typeof( long ) ||
					k == typeof( byte );
			}
			return false;
		}

		public static bool Validate( object val, string dataType )
		{
			if( val != null )
				return ValueIsDataType( val, dataType );
			return CanBeNull( dataType );
		}

		public static DATATYPEID GetDataTypeID( string dataType )
		{
			switch( dataType )
			{
				case "boolean": return DATATYPEID.dt_boolean;
				case "dateTime": return DATATYPEID.dt_dateTime;
				case "float": return DATATYPEID.dt_float;
				case "int": return DATATYPEID.dt_int;
				case "string": return DATATYPEID.dt_string;
				case "unsignedByte": return DATATYPEID.dt_unsignedByte;
				case "long": return DATATYPEID.dt_long;
				case "null": return DATATYPEID.dt_null;
			}
			return (DATATYPEID) ( -1 );
		}

		public static string GetDataTypeName( Type dotNetType )
		{
			if( dotNetType != null )
			{
				if( dotNetType == typeof( bool ) ) return "boolean";
				if( dotNetType == typeof( DateTime ) ) return "dateTime";
				if( dotNetType == typeof( float ) ) return "float";
				if( dotNetType == typeof( int ) ) return "int";
				if( dotNetType == typeof( long ) ) return "long";
				if( dotNetType == typeof( string ) ) return "string";
				if( dotNetType == typeof( byte ) ) return "unsignedByte";
			}
			return null;
		}

		/// <summary>
		/// Returns the type name for a supported value and otherwise text starting "INVALID CPD
		/// DATATYPE" followed by the .NET type or "(null)", so callers always get a string, never
		/// null.
		/// </summary>
		public static string GetValueDataType( object val )
		{
			if( ValueIsSupportedDataType( val ) )
			{
				if( val != null )
				{
					string result = GetDataTypeName( val.GetType() );
					if( result != null )
						return result;
				}
			}
			if( val != null )
				return string.Format( "INVALID CPD DATATYPE : {0}", val.GetType() );
			return string.Format( "INVALID CPD DATATYPE : {0}", "(null)" );
		}

		/// <summary>
		/// Several variant codes share one name (VT_I4 and VT_UI2 give "int", VT_I8 and VT_UI8 give
		/// "long"), so mapping back with DataTypeToVariantType yields VT_I4 or VT_I8. Unknown codes
		/// give an empty string.
		/// </summary>
		public static string VariantTypeToDataType( string sVariantType )
		{
			switch( sVariantType )
			{
				case "VT_R4": return "float";
				case "VT_I4":
				case "VT_UI2": return "int";
				case "VT_UI1": return "unsignedByte";
				case "VT_BOOL": return "boolean";
				case "VT_DATE": return "dateTime";
				case "VT_BSTR": return "string";
				case "VT_NULL": return "null";
				case "VT_I8":
				case "VT_UI8": return "long";
			}
			return "";
		}

		public static string DataTypeToVariantType( string sDataType )
		{
			switch( sDataType )
			{
				case "float": return "VT_R4";
				case "int": return "VT_I4";
				case "long": return "VT_I8";
				case "unsignedByte": return "VT_UI1";
				case "boolean": return "VT_BOOL";
				case "dateTime": return "VT_DATE";
				case "string": return "VT_BSTR";
				case "null": return "VT_NULL";
			}
			return "";
		}

		public static object Parse( string value, string dataType )
		{
			return Parse( value, dataType, null );
		}

		/// <summary>
		/// Unknown type names return null. FormatException and ArgumentNullException are rethrown
		/// as a plain Exception with the same message; other exceptions, such as an
		/// OverflowException from the hex conversions, pass through unchanged.
		/// </summary>
		public static object Parse( string value, string dataType, System.IFormatProvider provider )
		{
			object result = null;
			try
			{
				switch( dataType )
				{
					case "boolean":
					{
						// Empty or null text reads as false. Integer text follows the rule that
						// any non-zero number is true ("2" gives true, "0" gives false). Otherwise
						// "true" or "false" in any case is accepted, and any other text reaches
						// bool.Parse, whose FormatException is rewrapped below.
						if( string.IsNullOrEmpty( value ) )
							return false;

						int retVal;
						if( int.TryParse( value, out retVal ) )
						{
							result = System.Convert.ToBoolean( int.Parse( value ) );
						}
						else
						{
							Boolean retVal2;
							if( Boolean.TryParse( value, out retVal2 ) )
							{
								result = System.Convert.ToBoolean( value );
							}
							else
							{
								result = bool.Parse( value );
							}
						}
						break;
					}
					case "dateTime":
					{
						DateTime retVal;
						if( DateTime.TryParse( value, out retVal ) )
						{
							result = DateTime.Parse( value );
						}
						else
						{
							// TryParse leaves retVal at its default when parsing fails, so text
							// that won't parse yields DateTime.MinValue rather than an error. The
							// numeric cases below work the same way and yield zero, so "abc" as
							// "int" gives 0.
							result = retVal;
						}
						break;
					}
					case "float":
					{
						float retVal;
						if( float.TryParse( value, out retVal ) )
						{
							result = float.Parse( value );
						}
						else
						{
							result = retVal;
						}
						break;
					}
					case "int":
					{
						int retVal;
						if( int.TryParse( value, out retVal ) )
						{
							result = int.Parse( value );
						}
						else
						{
							result = retVal;
						}
						break;
					}
					case "long":
					{
						long retVal;
						if( long.TryParse( value, out retVal ) )
						{
							result = long.Parse( value );
						}
						else
						{
							result = retVal;
						}
						break;
					}
					case "string":
						result = value;
						break;
					case "unsignedByte":
					{
						byte retVal;
						if( byte.TryParse( value, out retVal ) )
						{
							result = byte.Parse( value );
						}
						else
						{
							result = retVal;
						}
						break;
					}
					case "unsignedByteHex":
						// Base-16 text such as "ff" gives 255, while "1ff" does not fit in a byte
						// and throws OverflowException.
						result = System.Convert.ToByte( value, 16 );
						break;
					case "intHex":
						result = System.Convert.ToInt32( value, 16 );
						break;
					case "longHex":
						result = System.Convert.ToInt64( value, 16 );
						break;
					case "null":
						result = DBNull.Value;
						break;
				}
			}
			catch( System.FormatException e )
			{
				throw new Exception( e.Message, e );
			}
			catch( System.ArgumentNullException e )
			{
				throw new Exception( e.Message, e );
			}
			return result;
		}

		/// <summary>
		/// When the object's restriction is a number range marked Hex, "Hex" is appended to the
		/// type name, so an "int" object with the text "1F" is parsed by the "intHex" case as 31.
		/// </summary>
		public static object Parse( string val, CObjectInstance obj )
		{
			if( obj.Restriction != null
				&& obj.Restriction.Type == RESTRICTION_TYPE.RESTRICTION_NUMRANGE
				&& ( obj.Restriction as CRestrictionNumRange ).Hex == true
				)
				return CSimpleDataType.Parse( val, obj.DataType + "Hex" );
			else
				return CSimpleDataType.Parse( val, obj.DataType );
		}

		/// <summary>
		/// Shallow copy; this class's only field is the immutable name string, so the copy carries
		/// the same type name.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

	}
}
