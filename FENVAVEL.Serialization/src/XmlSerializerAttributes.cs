/*
 * Defines three attributes that hold XML serialization settings on types and members. The general
 * one holds element, default, version and type options, the array one holds item settings, and the
 * dictionary one holds key and value settings. Each allows one instance per target and is
 * inherited by derived classes.
 */
using System;

namespace FENVAVEL.Serialization
{
	/// <summary>
	/// Unlike the array and dictionary attributes, this one may also be placed on structs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Struct, AllowMultiple = false, Inherited = true)]
	public class XmlSerializerAttribute : Attribute
	{
		// ==============================================================================================================

		public XmlSerializerAttribute() : this(true) { }
		
		// --------------------------------------------------------------------------------------------------------------
		
		public XmlSerializerAttribute(bool serializable)
		{
			// The parameterless constructor chains here with true, so a bare attribute sets
			// Serializable to true; it becomes false only by passing false or assigning the
			// property.
			Serializable = serializable;
		}
		
		// ==============================================================================================================

		public bool Serializable { get; set; }
		public string Element { get; set; }
		public string Default { get; set; }
		public int Version { get; set; }
		public bool StoreType { get; set; }
		public Type Type { get; set; }
	}
	
	// ==================================================================================================================
	
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class XmlSerializerArrayAttribute : Attribute
	{
		// ==============================================================================================================

		public string ItemElement { get; set; }
		public bool StoreItemType { get; set; }
		public Type ItemType { get; set; }
	}

	// ==================================================================================================================
	
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class XmlSerializerDictionaryAttribute : Attribute
	{
		// ==============================================================================================================

		public string ItemElement { get; set; }
		/// <summary>
		/// Keys and values have separate settings, so element name, type storage and declared type
		/// can differ between a dictionary's keys and its values.
		/// </summary>
		public string KeyElement { get; set; }
		public string ValueElement { get; set; }
		public bool StoreKeyType { get; set; }
		public bool StoreValueType { get; set; }
		public Type KeyType { get; set; }
		public Type ValueType { get; set; }
	}
}
