using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FENVAVEL.Extensions;
using FENVAVEL.Reflection;

namespace FENVAVEL.Serialization
{
	/// <summary>
	/// Serialization information about the type (including cached reflection information).
	/// </summary>
	public class TypeSerializationInfo
	{
		#region Private Members
		private static readonly Dictionary<Type, TypeSerializationInfo> _typeInfos = new Dictionary<Type, TypeSerializationInfo>();
		private XmlSerializerArrayAttribute _arrayAttribute;
		private XmlSerializerDictionaryAttribute _dictionaryAttribute;

		#endregion

		#region Public Properties and Methods

		/// <summary>
		/// Get the type serialization information.
		/// </summary>
		/// <param name="typeContext">Type information.</param>
		/// <returns></returns>
		public static TypeSerializationInfo Get(TypeContext typeContext)
		{
			// The lock keeps concurrent callers from building and adding the same type twice; each
			// type's info is built once and cached for the life of the process, keyed on the Type
			// alone.
			lock (_typeInfos)
			{
				if (!_typeInfos.TryGetValue(typeContext.Type, out TypeSerializationInfo info))
				{
					info = new TypeSerializationInfo(typeContext);
					_typeInfos.Add(typeContext.Type, info);
				}
				return info;
			}
		}

		/// <summary>
		/// Members to serialize.
		/// </summary>
		public MemberSerializationInfo[] Members { get; }

		/// <summary>
		/// Type being serialized.
		/// </summary>
		public Type Type => TypeContext.Type;

		/// <summary>
		/// Type being serialized.
		/// </summary>
		public TypeContext TypeContext { get; }

		/// <summary>
		/// Type of construction to use.
		/// </summary>
		public XmlSerializerAttribute Attribute { get; }

		/// <summary>
		/// Type of construction to use.
		/// </summary>
		public string[] ConstructorParameters { get; } = new string[0];

		#endregion

		#region Constructors
		/// <summary>
		/// Serialization information for a type info.
		/// </summary>
		public TypeSerializationInfo(TypeContext typeContext)
		{
			TypeContext = typeContext;
			Attribute = XmlSerializer.GetAttribute(typeContext.Type);

			var allMembers = typeContext.GetMembers(false);

			// Constructor matching is done only for non-base instance types that lack a default
			// constructor; otherwise ConstructorParameters stays empty.
			if (TypeConverter.InstanceType(typeContext.Type) != InstanceTypes.BaseType && !typeContext.HasDefaultConstructor)
			{
				foreach (var ci in typeContext.Type.GetConstructors().Where(c => c.IsPublic))
				{
					var parms = ci.GetParameters();
					// A public constructor is usable only when every parameter name matches a
					// member name, ignoring case; the first such constructor wins and its names
					// are kept in lower case.
					if (parms.All(p => allMembers.Any(m => String.Equals(m.Name, p.Name, StringComparison.InvariantCultureIgnoreCase))))
					{
						// Lower case lets the property filter below compare with
						// pi.Name.ToLower().
						ConstructorParameters = parms.Select(p => p.Name.ToLower()).ToArray();
						break;
					} 
				}
			}

			var memberInfos = new List<MemberSerializationInfo>();

			foreach (var fi in allMembers.OfType<FieldInfo>())
			{
				// A read-only field is kept only when its XmlSerializer attribute marks it
				// Serializable.
				if (!fi.CanSet() && fi.GetCustomAttribute<XmlSerializerAttribute>()?.Serializable != true)
					continue;

				memberInfos.Add(new MemberSerializationInfo(typeContext, fi, XmlSerializer.GetAttribute(fi.FieldType, fi)));
			}

			foreach (var pi in allMembers.OfType<PropertyInfo>())
			{
				// An indexer is skipped, as is a property that cannot be set, is not a constructor
				// parameter, and is not a class or interface of a non-base instance type; an
				// XmlSerializer attribute marked Serializable brings any of these back.
				if (pi.GetIndexParameters().Length != 0 || !pi.CanSet() && !ConstructorParameters.Contains(pi.Name.ToLower()) && (!(pi.PropertyType.IsClass || pi.PropertyType.IsInterface) || TypeConverter.InstanceType(pi.PropertyType) == InstanceTypes.BaseType))
					if (pi.GetCustomAttribute<XmlSerializerAttribute>()?.Serializable != true)
						continue;

				memberInfos.Add(new MemberSerializationInfo(typeContext, pi, XmlSerializer.GetAttribute(pi.PropertyType, pi)));
			}

			Members = memberInfos.ToArray();
		}

		/// <summary>
		/// Get the serializer information.
		/// </summary>
		/// <returns></returns>
		public XmlSerializerArrayAttribute GetArrayAttribute()
		{
			// The lookup is cached lazily without a lock, so two threads may both compute it; a
			// null result is looked up again on every call.
			if (_arrayAttribute == null)
				_arrayAttribute = XmlSerializer.GetArrayAttribute(TypeContext.Type);
			return _arrayAttribute;
		}

		/// <summary>
		/// Get the serializer information.
		/// </summary>
		/// <returns></returns>
		public XmlSerializerDictionaryAttribute GetDictionaryAttribute()
		{
			if (_dictionaryAttribute == null)
				_dictionaryAttribute = XmlSerializer.GetDictionaryAttribute(TypeContext.Type);
			return _dictionaryAttribute;
		}

		#endregion

		#region Specialized Methods
		/// <summary>
		/// Returns whether two objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Equality and hash depend only on the type, so two infos for one type compare equal.
			return obj is TypeSerializationInfo t && TypeContext.Type == t.TypeContext.Type;
		}

		/// <summary>
		/// Returns a unique hash code for the property info.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			return TypeContext.Type.GetHashCode();
		}

		/// <summary>
		/// Returns a string representation of the mapping info.
		/// </summary>
		public override string ToString()
		{
			return TypeContext.ToString();
		}

		#endregion
	}

	/// <summary>
	/// Serialization information (including cached reflection information).
	/// </summary>
	public class MemberSerializationInfo
	{
		#region Private Members
		private XmlSerializerArrayAttribute _arrayAttribute;
		private XmlSerializerDictionaryAttribute _dictionaryAttribute;

		#endregion

		#region Public Properties
		/// <summary>
		/// Details about the containing type of this member.
		/// </summary>
		public TypeContext ParentType { get; }

		/// <summary>
		/// What property or field is being serialized.
		/// </summary>
		public MemberInfo Info { get; }

		/// <summary>
		/// How to serialize the member
		/// </summary>
		public XmlSerializerAttribute Attribute { get; }

		#endregion

		#region Constructors
		/// <summary>
		/// Serialization information for a property.
		/// </summary>
		public MemberSerializationInfo(TypeContext parentType, MemberInfo member, XmlSerializerAttribute attribute)
		{
			ParentType = parentType;
			Info = member;
			Attribute = attribute;
		}

		/// <summary>
		/// Get the serializer information.
		/// </summary>
		/// <returns></returns>
		public XmlSerializerArrayAttribute GetArrayAttribute()
		{
			// Cached lazily like the type-level attribute; a null result is not cached.
			if (_arrayAttribute == null)
				_arrayAttribute = XmlSerializer.GetArrayAttribute(Info.GetValueType(), Info);
			return _arrayAttribute;
		}

		/// <summary>
		/// Get the serializer information.
		/// </summary>
		/// <returns></returns>
		public XmlSerializerDictionaryAttribute GetDictionaryAttribute()
		{
			if (_dictionaryAttribute == null)
				_dictionaryAttribute = XmlSerializer.GetDictionaryAttribute(Info.GetValueType(), Info);
			return _dictionaryAttribute;
		}
		#endregion

		#region Specialized Methods
		/// <summary>
		/// Returns whether two objects are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Equality and hash depend only on the member's MemberInfo.
			return obj is MemberSerializationInfo m && Info == m.Info;
		}

		/// <summary>
		/// Returns a unique hash code for the property info.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			return Info.GetHashCode();
		}

		/// <summary>
		/// Returns a string representation of the mapping info.
		/// </summary>
		public override string ToString()
		{
			return Info.ToString();
		}
		#endregion
	}
}
