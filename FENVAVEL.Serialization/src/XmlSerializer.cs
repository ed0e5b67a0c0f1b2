/*
 * Converts object graphs to and from indented UTF-8 XML by reflection, driven by type-level and
 * member-level serializer attributes. Writing goes from the public Serialize overloads, which emit
 * a root element with Type, Version and AssemblyVersion attributes, down through WriteValue into
 * members, lists, dictionaries and expando objects. Reading loads an XElement, lets Upgrade
 * handlers replace data older than the type's declared version, then walks down through ReadValue,
 * using a Type attribute only when it names the declared type or a subtype. Each public entry
 * point sets _rootType and _ignoreErrors, and the recursive helpers read them for that call.
 * HandleError either throws a SerializationException or logs a warning.
 */
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace FENVAVEL.Serialization;

/// <summary>
/// Provides a XML serializer that handles nested object hierarchies and custom names.
/// </summary>
public class XmlSerializer : ISerializer
{
  #region Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="XmlSerializer"/> class.
  /// </summary>
  public XmlSerializer() { }

  #endregion

  #region Fields

  /// <summary>
  /// Receives the warnings HandleError writes when errors are being ignored.
  /// </summary>
  private static readonly TraceQueue Log = new(typeof(XmlSerializer));

  /// <summary>
  /// Name of the attribute that carries a type name. StoreType decides when it is written, and
  /// GetType resolves it on read.
  /// </summary>
  private const string TYPE = "Type";
  /// <summary>
  /// Name of the root attribute holding the type's format version, which Internal_Deserialize
  /// compares with the attribute's Version before raising Upgrade.
  /// </summary>
  private const string VERSION = "Version";
  /// <summary>
  /// Name of the root attribute recording the major.minor.build version of the assembly behind the
  /// root or item type.
  /// </summary>
  private const string ASSEMBLY_VERSION = "AssemblyVersion";

  /// <summary>
  /// Static cache from a type name to the type found by scanning loaded assemblies. All instances
  /// share it, and GetType locks it; misses are stored as null as well.
  /// </summary>
  private static Dictionary<string, Type> _types = new();

  /// <summary>
  /// Set by each public entry point. When true, many read failures are logged instead of thrown,
  /// and GetType does not throw for unknown names.
  /// </summary>
  private bool _ignoreErrors;
  /// <summary>
  /// Context of the top-level type of the current call. When it is an ExpandoObject, WriteValue,
  /// StoreType and GetFullName switch to their expando behaviour.
  /// </summary>
  private TypeContext _rootType;

  #endregion

  #region Events

  /// <inheritdoc />
  public event UpgradeEventHandler Upgrade;

  #endregion

  #region ISerializer Members

  /// <inheritdoc />
  public byte[] Serialize(object instance)
  {
    // instance.GetType() is called directly, so a null instance throws NullReferenceException
    // here; to write a null, use an overload that takes the type.
    return Serialize(instance, instance.GetType());
  }

  /// <inheritdoc />
  public byte[] Serialize(object instance, Type type)
  {
    // The stream only buffers the document; ToArray copies its bytes out before the using disposes
    // it.
    using var ms = new MemoryStream();
    Serialize(ms, instance, type);
    return ms.ToArray();
  }

  /// <inheritdoc />
  public XElement SerializeToXml(object instance, Type type = null)
  {
    using var ms = new MemoryStream();
    Serialize(ms, instance, type ?? instance.GetType());
    // Serialize leaves the position at the end of what it wrote, so it is rewound before
    // XElement.Load parses the document back.
    ms.Position = 0;
    return XElement.Load(ms);
  }

  /// <inheritdoc />
  public object Deserialize(byte[] data, Type type)
  {
    // Passes no ignoreErrors flag, so the stream overload throws on any failure.
    using var ms = new MemoryStream(data);
    return Deserialize(ms, type);
  }

  /// <inheritdoc />
  public void Deserialize(byte[] data, object instance)
  {
    using var ms = new MemoryStream(data);
    Deserialize(ms, instance);
  }

  /// <inheritdoc />
  public T Deserialize<T>(byte[] data)
  {
    using var ms = new MemoryStream(data);
    // The stream overload does not ignore errors, so failures reach the caller as
    // SerializationException rather than a default value.
    return (T)Deserialize(ms, typeof(T));
  }

  /// <inheritdoc />
  public void Serialize(Stream stream, object instance)
  {
    Serialize(stream, instance, instance.GetType());
  }

  /// <inheritdoc />
  public void Serialize(Stream stream, object instance, Type type)
  {
    // A null root name makes the nested overload use the type attribute's Element as the root
    // element name.
    Serialize(stream, instance, type, null);
  }

  /// <inheritdoc />
  public void Serialize(Stream stream, object instance, Type type, string rootName)
  {
    // Writing never ignores errors. The flag is cleared so that helpers such as GetType throw
    // instead of skipping.
    _ignoreErrors = false;

    try
    {
      // The writer is flushed but not disposed, which leaves the caller's stream open for further
      // use.
      var writer = new XmlTextWriter(stream, Encoding.UTF8)
      {
        Formatting = Formatting.Indented
      };

      // Opens the XML declaration. WriteEndDocument below closes any element still left open.
      writer.WriteStartDocument();
      Serialize(writer, instance, type, rootName);
      writer.WriteEndDocument();
      writer.Flush();
    }
    catch (Exception ex)
    {
      // The inner overload already converts its failures to SerializationException, and
      // HandleError rethrows those unchanged instead of wrapping them twice.
      HandleError(ex, $"Error serializing {_rootType}.");
    }
  }

  /// <inheritdoc />
  public void Serialize(XmlWriter writer, object instance)
  {
    Serialize(writer, instance, instance.GetType(), null);
  }

  /// <summary>
  /// Serializes an object to an XML element.
  /// </summary>
  /// <param name="writer">The writer to serialize the object to.</param>
  /// <param name="instance">The object to serialize.</param>
  /// <param name="type">The type of the object to serialize.</param>
  /// <param name="rootElement">The name of the first element ot be written to the stream.</param>
  public void Serialize(XmlWriter writer, object instance, Type type, string rootElement = null)
  {
    // Set first because WriteValue, StoreType and GetFullName consult _rootType throughout the
    // recursive write.
    _rootType = TypeContext.GetContext(type);
    _ignoreErrors = false;

    try
    {
      // The type-level attribute supplies the root element name, the version and an optional Type
      // override.
      var serializer = TypeSerializationInfo.Get(_rootType).Attribute;
      // An attribute Type replaces the declared type as the base that StoreType compares the
      // instance against.
      TypeContext baseType = serializer.Type != null ? TypeContext.GetContext(serializer.Type) : _rootType;
      // A null instance falls back to the base type, so base and instance match when StoreType is
      // checked.
      TypeContext instanceType = instance != null ? TypeContext.GetContext(instance.GetType()) : baseType;

      // A type flagged IsGenericEnumerableType is written as its declared type, so no concrete
      // collection type is recorded. ReadValue later builds a List<T> of its item type.
      if (baseType.IsGenericEnumerableType)
      {
        instanceType = baseType;
      }

      writer.WriteStartElement(rootElement ?? serializer.Element);

      // With an explicit StoreType the type is always written. Otherwise it is written only when
      // there is no Type override and StoreType finds the runtime type needs recording, for
      // example a Shape-declared root that holds a Circle.
      if (serializer.StoreType || (serializer.Type == null && StoreType(baseType, instanceType)))
      {
        writer.WriteAttributeString(TYPE, GetFullName(instanceType));
      }

      // Version 0 means unversioned and is left out. Internal_Deserialize also reads a missing
      // Version as 0.
      if (serializer.Version > 0)
      {
        writer.WriteAttributeString(VERSION, serializer.Version.ToString(CultureInfo.InvariantCulture));
      }

      var assemblyType = instanceType.GetItemType() ?? (baseType.IsExpandoObject ? instanceType.Type : baseType.Type);
      writer.WriteAttributeString(ASSEMBLY_VERSION, assemblyType.Assembly.GetName().Version.ToString(3));

      // A null instance leaves the root element empty, which ReadValue turns into the type's
      // default.
      if (instance != null)
      {
        WriteValue(writer, instance, instanceType);
      }

      writer.WriteEndElement();
    }
    catch (Exception ex)
    {
      HandleError(ex, $"Error serializing {_rootType}.");
    }
  }

  /// <inheritdoc />
  public object Deserialize(Stream stream, Type type)
  {
    // Stream reads without a flag default to throwing on any error.
    return Deserialize(stream, type, false);
  }

  /// <inheritdoc />
  public T Deserialize<T>(Stream stream)
  {
    return (T)Deserialize(stream, typeof(T), false);
  }

  /// <inheritdoc />
  public object Deserialize(Stream stream, Type type, bool ignoreErrors)
  {
    // Set before the try so the error message and the fallback default both refer to the requested
    // type.
    _rootType = TypeContext.GetContext(type);
    _ignoreErrors = ignoreErrors;

    try
    {
      // The whole document is loaded into memory before any value is read.
      return Internal_Deserialize(XElement.Load(stream), null);
    }
    catch (Exception ex)
    {
      HandleError(ex, $"Error deserializing {_rootType}.", ignoreErrors);
    }

    // Reached only when HandleError swallowed the failure. The result is the type's Default()
    // value.
    return _rootType.Type.Default();
  }

  /// <inheritdoc />
  public void Deserialize(Stream stream, object instance, bool ignoreErrors = false)
  {
    // The target type comes from the instance, whose members are filled in place.
    _rootType = TypeContext.GetContext(instance.GetType());
    _ignoreErrors = ignoreErrors;

    try
    {
      // The instance is passed down so ReadValue fills its members instead of building a new
      // object.
      Internal_Deserialize(XElement.Load(stream), instance);
    }
    catch (Exception ex)
    {
      HandleError(ex, $"Error deserializing {_rootType}.", ignoreErrors);
    }
  }

  /// <inheritdoc />
  public object Deserialize(XmlReader reader, Type type, bool ignoreErrors = false)
  {
    _rootType = TypeContext.GetContext(type);
    _ignoreErrors = ignoreErrors;

    try
    {
      return Internal_Deserialize(XElement.Load(reader), null);
    }
    catch (Exception ex)
    {
      HandleError(ex, $"Error deserializing {_rootType}.", ignoreErrors);
    }

    return _rootType.Type.Default();
  }

  /// <inheritdoc />
  public void Deserialize(XmlReader reader, object instance, bool ignoreErrors = false)
  {
    _rootType = TypeContext.GetContext(instance.GetType());
    _ignoreErrors = ignoreErrors;

    try
    {
      Internal_Deserialize(XElement.Load(reader), instance);
    }
    catch (Exception ex)
    {
      HandleError(ex, $"Error deserializing {_rootType}.", ignoreErrors);
    }
  }

  /// <inheritdoc />
  public T Deserialize<T>(XElement xml, bool ignoreErrors = false)
  {
    return (T)Deserialize(xml, typeof(T), ignoreErrors);
  }

  /// <inheritdoc />
  public object Deserialize(XElement xml, Type type, bool ignoreErrors = false)
  {
    _rootType = TypeContext.GetContext(type);
    _ignoreErrors = ignoreErrors;

    // There is no try here, but errors still pass through Internal_Deserialize's own HandleError
    // calls, which use the flag set above.
    return Internal_Deserialize(xml, null);
  }

  /// <inheritdoc />
  public void Deserialize(XElement xml, object instance, bool ignoreErrors = false)
  {
    _rootType = TypeContext.GetContext(instance.GetType());
    _ignoreErrors = ignoreErrors;

    Internal_Deserialize(xml, instance);
  }

  #endregion

  #region Static Serialization

  /// <summary>
  /// Serializes a type instance to the specifed file.
  /// </summary>
  /// <param name="fileName">The file to serializer the object to.</param>
  /// <param name="instance">The instance to serialize.</param>
  /// <param name="rootElement">The name of the first element to write to the file.</param>
  public static void Serialize(string fileName, object instance, string rootElement = null)
  {
    Serialize(fileName, instance, null, rootElement);
  }

  /// <summary>
  /// Serializes a type instance to the specifed file.
  /// </summary>
  /// <param name="file">The file to serializer the object to.</param>
  /// <param name="instance">The instance to serialize.</param>
  /// <param name="type">The type to serialize as.</param>
  /// <param name="rootElement">The name of the first element to write to the file.</param>
  public static void Serialize(string file, object instance, Type type, string rootElement = null)
  {
    // Falls back to the runtime type. The type stays null only when both the type and the instance
    // are null.
    if (type == null && instance != null)
    {
      type = instance.GetType();
    }

    var serializer = new XmlSerializer();
    // The document is written to a temp file and copied over the target afterwards, so a write
    // that throws part-way never reaches the target file.
    string tempFile = Path.GetTempFileName();

    try
    {
      // GetTempFileName creates an empty file. Deleting it lets OpenWrite start from a new file.
      if (File.Exists(tempFile))
      {
        File.Delete(tempFile);
      }

      // The using block closes the stream before the copy, so the temp file is complete and no
      // longer held open.
      using (var stream = File.OpenWrite(tempFile))
      {
        serializer.Serialize(stream, instance, type, rootElement);
      }

      string directoryName = Path.GetDirectoryName(file);

      // A bare file name gives an empty directory name, and the file is then written relative to
      // the current directory.
      if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
      {
        Directory.CreateDirectory(directoryName);
      }

      // Overwrite is true, so an existing target is replaced.
      File.Copy(tempFile, file, true);
    }
    catch (Exception ex)
    {
      // HandleError runs with ignoreErrors false here, so any failure ends in a thrown
      // SerializationException.
      HandleError(ex, $"Error serializing {type} to {file}.");
    }
    finally
    {
      // Runs on success and on failure alike, so no temp file is left behind.
      if (File.Exists(tempFile))
      {
        File.Delete(tempFile);
      }
    }
  }

  /// <summary>
  /// Deserializes an object from the specified file.
  /// </summary>
  /// <typeparam name="T">The type of the object to deserialize.</typeparam>
  /// <param name="file">The file to deserializer the object from.</param>
  /// <param name="ignoreErrors">True to ignore deserialization errors, false to throw exceptions.</param>
  /// <param name="upgrade">The upgrade event handler to use.</param>
  /// <returns>The deserialized object.</returns>
  public static T Deserialize<T>(string file, bool ignoreErrors = false, UpgradeEventHandler upgrade = null)
  {
    return (T)Deserialize(file, typeof(T), ignoreErrors, upgrade);
  }

  /// <summary>
  /// Deserializes an object from the specified file.
  /// </summary>
  /// <param name="file">The file to deserializer the object from.</param>
  /// <param name="type">The type of the sobject to deserialize.</param>
  /// <param name="ignoreErrors">True to ignore deserialization errors, false to throw exceptions.</param>
  /// <param name="upgrade">The upgrade event handler to use.</param>
  /// <returns>The deserialized object.</returns>
  public static object Deserialize(string file, Type type, bool ignoreErrors = false, UpgradeEventHandler upgrade = null)
  {
    // A fresh serializer per call means the upgrade handler is attached only for this read.
    var serializer = new XmlSerializer();

    try
    {
      if (upgrade != null)
      {
        serializer.Upgrade += upgrade;
      }

      // A missing or locked file throws here and goes through HandleError with the caller's
      // ignoreErrors.
      using var stream = File.OpenRead(file);

      return serializer.Deserialize(stream, type, ignoreErrors);
    }
    catch (Exception ex)
    {
      HandleError(ex, $"Error deserializing {file} to {type}.", ignoreErrors);
    }

    // Reached only when the failure was ignored and logged.
    return type.Default();
  }

  /// <summary>
  /// Deserialize an object from the specified file.
  /// </summary>
  /// <param name="file">The file to deserializer the object from.</param>
  /// <param name="instance">The instance to contain the deserialized the object.</param>
  /// <param name="ignoreErrors">True to ignore deserialization errors, false to throw exceptions.</param>
  /// <param name="upgrade">The upgrade event handler to use.</param>
  public static void Deserialize(string file, object instance, bool ignoreErrors = false, UpgradeEventHandler upgrade = null)
  {
    // Runs outside the try, so a null instance throws NullReferenceException directly rather than
    // through HandleError.
    Type type = instance.GetType();
    var serializer = new XmlSerializer();

    try
    {
      if (upgrade != null)
      {
        serializer.Upgrade += upgrade;
      }

      using Stream stream = File.OpenRead(file);
      serializer.Deserialize(stream, instance, ignoreErrors);
    }
    catch (Exception ex)
    {
      HandleError(ex, $"Error deserializing {file} to {type}.", ignoreErrors);
    }
  }

  /// <summary>
  /// Throws unless ignoreErrors is set: an existing SerializationException is rethrown as is, and
  /// anything else is wrapped with the message. When ignoring, one line per exception in the
  /// InnerException chain is appended as "TypeName: message" and the result is logged as a single
  /// warning.
  /// </summary>
  private static void HandleError(Exception ex, string message, bool ignoreErrors = false)
  {
    if (!ignoreErrors)
    {
      if (ex is SerializationException)
      {
        throw ex;
      }

      throw new SerializationException(message, ex);
    }

    while (ex != null)
    {
      message += $"\r\n{ex.GetType().FullName}: {ex.Message}";
      ex = ex.InnerException;
    }

    Log.Warn(message);
  }

  #endregion

  #region Xml Deserialization

  /// <summary>
  /// Applies version upgrades for the root type, then reads the value. Upgrade is raised only when
  /// the attribute version exceeds the Version found in the XML and a handler is attached. A
  /// handler that leaves UpgradedData null makes the read return the default. Example: data with
  /// Version="1" and attribute Version 3 raises Upgrade with FromVersion 1 and ToVersion 3.
  /// </summary>
  private object Internal_Deserialize(XElement xml, object instance)
  {
    var serializer = TypeSerializationInfo.Get(_rootType);

    if (serializer.Attribute.Version > 0)
    {
      try
      {
        int version = 0;
        XAttribute attr = xml.Attribute(VERSION);

        if (attr != null)
        {
          // A non-numeric Version throws FormatException, which the catch below passes to
          // HandleError.
          version = int.Parse(attr.Value, CultureInfo.InvariantCulture);
        }

        // With no handler attached, older data is read as it is.
        if (serializer.Attribute.Version > version && Upgrade != null)
        {
          var upgradeArgs = new UpgradeEventArgs()
          {
            Type = _rootType.Type,
            FromVersion = version,
            ToVersion = serializer.Attribute.Version,
            CurrentData = xml
          };

          Upgrade(this, upgradeArgs);

          if (upgradeArgs.UpgradedData != null)
          {
            xml = upgradeArgs.UpgradedData;
          }
          else
          {
            return _rootType.Type.Default();
          }
        }
      }
      catch (Exception ex)
      {
        // When errors are ignored, a failed upgrade falls through and the XML as it stood before
        // is read.
        HandleError(ex, $"Error upgrading {_rootType}.", _ignoreErrors);
      }
    }

    try
    {
      return ReadValue(xml, _rootType, instance);
    }
    catch (Exception ex)
    {
      // Enum roots always take the logging path, so a bad enum value returns the default instead
      // of throwing.
      HandleError(ex, $"Error deserializing {_rootType}.", _rootType.Type.IsEnum || _ignoreErrors);
    }

    return _rootType.Type.Default();
  }

  /// <summary>
  /// Picks the concrete type for an element and creates an instance when one is needed, then hands
  /// over to the four-argument ReadValue. The type comes from the attribute's Type override, then
  /// from the element's Type attribute when GetType accepts it as assignable to that base.
  /// </summary>
  private object ReadValue(XElement element, TypeContext type, object instance)
  {
    var info = TypeSerializationInfo.Get(type);

    TypeContext baseType = info.Attribute.Type != null ? TypeContext.GetContext(info.Attribute.Type) : type;
    XAttribute attr = element.Attribute(TYPE);

    if (attr != null && !string.IsNullOrWhiteSpace(attr.Value))
    {
      // checkOnly is true, so an unknown name returns null and the base type is kept rather than
      // throwing.
      var typeInfo = GetType(attr.Value, true, baseType.Type);

      if (typeInfo != null)
      {
        baseType = TypeContext.GetContext(typeInfo);
      }
    }

    // A type flagged IsGenericEnumerableType is read as a List<T> of its item type, which gives a
    // concrete type to build and still implements IEnumerable<T>.
    if (baseType.IsGenericEnumerableType)
    {
      baseType = TypeContext.GetContext(typeof(List<>).MakeGenericType(baseType.GetItemType()));
    }

    // Value types, arrays, expando objects and base types are produced by the later readers
    // themselves, so only other reference types get an instance created here.
    if (instance == null && !baseType.IsValueType && !baseType.IsArray && !baseType.IsExpandoObject && TypeConverter.InstanceType(baseType.Type) != InstanceTypes.BaseType)
    {
      instance = CreateInstance(element, baseType);
    }

    return ReadValue(element, baseType, null, ref instance);
  }

  /// <summary>
  /// Builds an object for the element. When the type has no default constructor, a public
  /// constructor is filled from child elements matched to parameter names, ignoring case. The first
  /// constructor with every parameter present wins. Otherwise the one with the fewest missing
  /// parameters is used, and missing parameters get their type's default. Example: with only
  /// &lt;Name&gt; present, (name) is taken at once over (name, size).
  /// </summary>
  private object CreateInstance(XElement element, TypeContext type)
  {
    var constructorParams = new List<object>();

    if (TypeConverter.InstanceType(type.Type) != InstanceTypes.BaseType && !type.HasDefaultConstructor)
    {
      List<KeyValuePair<Type, XElement>> constructor = null;

      foreach (var info in type.Type.GetConstructors(BindingFlags.Instance | BindingFlags.Public))
      {
        var parameters = new List<KeyValuePair<Type, XElement>>();

        foreach (var param in info.GetParameters())
        {
          parameters.Add(new KeyValuePair<Type, XElement>(param.ParameterType, element.Elements().FirstOrDefault(e => string.Equals(param.Name, e.Name.ToString(), StringComparison.InvariantCultureIgnoreCase))));
        }

        // A constructor with no missing parameter stops the search immediately.
        if (!parameters.Any(p => p.Value == null))
        {
          constructor = parameters;
          break;
        }
        else if (constructor == null || parameters.Count(p => p.Value == null) < constructor.Count(p => p.Value == null))
        {
          // The count must be strictly lower, so on a tie the constructor found earlier is kept.
          constructor = parameters;
        }
      }

      if (constructor != null)
      {
        foreach (var pair in constructor)
        {
          if (pair.Value != null)
          {
            // Arguments are read through ReadValue, so nested objects and Type attributes inside
            // constructor parameters are handled too.
            constructorParams.Add(ReadValue(pair.Value, TypeContext.GetContext(pair.Key), null));
          }
          else
          {
            constructorParams.Add(pair.Key.Default());
          }
        }
      }
    }

    // When the type has a default constructor, constructorParams stays empty and Activator calls
    // the parameterless constructor. Lists and generic enumerables are built by
    // TypeContext.CreateInstance.
    return type.IsGenericEnumerableType || type.IsList ? type.CreateInstance() : Activator.CreateInstance(type.Type, constructorParams.ToArray());
  }

  /// <summary>
  /// Reads a struct or a new object of the given type; a declared object type returns null here.
  /// Nullable&lt;T&gt; is unwrapped: an empty or whitespace element gives null, a base-type T is
  /// parsed from the text, and any other T is built and filled.
  /// </summary>
  private object ReadInstance(XElement element, TypeContext type)
  {
    object instance = null;

    if (type.Type != typeof(object))
    {
      if (type.IsNullable)
      {
        if (element.IsEmpty || string.IsNullOrWhiteSpace(element.Value))
        {
          return null;
        }

        type = TypeContext.GetContext(type.Type.GetGenericArguments().First());

        if (TypeConverter.InstanceType(type.Type) == InstanceTypes.BaseType)
        {
          return ReadBaseType(element.Value, type);
        }
      }

      try
      {
        // Creation and member filling share one try. With errors ignored, a failed creation
        // returns null, and a failed fill returns the partly filled instance.
        instance = CreateInstance(element, type);
        ReadInstance(element, instance);
      }
      catch (Exception ex)
      {
        HandleError(ex, $"Error creating instance of {type}.", _ignoreErrors);
      }
    }

    return instance;
  }

  /// <summary>
  /// Fills each member marked serializable, looked up from the instance's runtime type, so the
  /// extra members of a subtype are read as well. A type attribute with Serializable false skips
  /// the whole object.
  /// </summary>
  private void ReadInstance(XElement element, object instance)
  {
    var info = TypeSerializationInfo.Get(TypeContext.GetContext(instance.GetType()));

    if (!info.Attribute.Serializable)
    {
      return;
    }

    foreach (var member in info.Members)
    {
      if (member.Attribute.Serializable)
      {
        ReadMember(element, member, instance);
      }
    }
  }

  /// <summary>
  /// Finds the member's child element, optionally inside a category wrapper, and reads it into the
  /// member. Members that already hold a collection or object are filled in place and not
  /// reassigned. Base types, structs and arrays are always read fresh and set. A missing child
  /// element leaves the member unchanged.
  /// </summary>
  private void ReadMember(XElement element, MemberSerializationInfo member, object instance)
  {
    XmlSerializerAttribute info = member.Attribute;
    string category = member.Info.GetCustomAttribute<CategoryAttribute>(true)?.Category;

    if (category != null)
    {
      // The wrapper name is the category with spaces removed and hyphens turned into underscores,
      // as WriteExpandoInstance writes it. Without a wrapper the member is looked up directly, so
      // flat data still reads.
      var categoryElement = element.Element(CleanElementName(category));

      if (categoryElement != null)
      {
        element = categoryElement;
      }
    }

    // Names match case-insensitively, and the first matching child wins when there are duplicates.
    var childElement = element.Elements().FirstOrDefault(e => e.Name.ToString().Equals(info.Element, StringComparison.InvariantCultureIgnoreCase));

    if (childElement == null)
    {
      return;
    }

    var instanceType = InstanceTypes.None;
    Type type = null;
    Type declareType = null;
    object memberValue = null;

    // Indexed properties cannot be read this way and are skipped.
    if (member.Info is PropertyInfo propInfo && propInfo.GetIndexParameters().Length == 0)
    {
      // Read-only properties of class or interface type are still read so that their existing
      // object or collection can be filled in place. Read-only value-type properties are skipped.
      if (propInfo.CanSet() || propInfo.PropertyType.IsClass || propInfo.PropertyType.IsInterface)
      {
        declareType = type = propInfo.PropertyType;
        instanceType = TypeConverter.InstanceType(declareType);

        switch (instanceType)
        {
          // These kinds are replaced whole, so memberValue stays null and the new value is
          // assigned at the end.
          case InstanceTypes.BaseType:
          case InstanceTypes.Struct:
          case InstanceTypes.Array:
            break;

          default:
            // Other kinds start from the current value so it can be filled in place. If that value
            // is null, a new one is built and assigned.
            memberValue = propInfo.GetValue(instance, Array.Empty<object>());
            break;
        }
      }
      else
      {
        return;
      }
    }
    else if (member.Info is FieldInfo fieldInfo && !fieldInfo.IsInitOnly && !fieldInfo.IsLiteral)
    {
      // Only writable, non-const fields get here, and they follow the same in-place rule as
      // properties.
      declareType = type = fieldInfo.FieldType;
      instanceType = TypeConverter.InstanceType(declareType);

      switch (instanceType)
      {
        case InstanceTypes.BaseType:
        case InstanceTypes.Struct:
        case InstanceTypes.Array:
          break;

        default:
          memberValue = fieldInfo.GetValue(instance);
          break;
      }
    }
    else
    {
      return;
    }

    // An attribute Type overrides the member's declared type, for example to read a value as
    // string and convert it afterwards.
    if (info.Type != null)
    {
      declareType = info.Type;
    }

    XAttribute attr = childElement.Attribute(TYPE);

    if (attr != null && !string.IsNullOrWhiteSpace(attr.Value))
    {
      // The name must be declareType or a subtype of it; otherwise GetType returns null and the
      // attribute is ignored.
      var typeInfo = GetType(attr.Value, true, declareType);

      if (typeInfo != null && typeInfo != declareType)
      {
        declareType = typeInfo;
        instanceType = TypeConverter.InstanceType(declareType);

        // A base-type or struct runtime type cannot be filled in place, so the current value is
        // dropped and the value read is assigned instead.
        if (instanceType == InstanceTypes.BaseType || instanceType == InstanceTypes.Struct)
        {
          memberValue = null;
        }
      }
    }

    object value = null;

    try
    {
      // memberValue is passed by ref so that an existing collection or object is filled in place
      // rather than replaced.
      value = ReadValue(childElement, TypeContext.GetContext(declareType), member, ref memberValue);

      // When an attribute forces string as the declared type, the text is converted back to the
      // real member type. For example, an int member with Type string and text 42 gets 42 from
      // TypeConverter.FromString.
      if (declareType != type && type != typeof(object) && declareType == typeof(string))
      {
        value = TypeConverter.FromString(type, (string)value);
      }
    }
    catch (Exception ex)
    {
      // Enum members never throw on bad data; the error is logged. For base types with an
      // attribute Default, that text is parsed as the fallback; otherwise the member keeps its
      // current value.
      HandleError(ex, $"Error reading value {member}.", declareType.IsEnum || _ignoreErrors);

      if (info.Default != null && instanceType == InstanceTypes.BaseType)
      {
        try
        {
          value = ReadBaseType(info.Default, TypeContext.GetContext(declareType));
        }
        catch (Exception ex1)
        {
          HandleError(ex1, $"Error reading default value {declareType}.", _ignoreErrors);
          return;
        }
      }
      else
      {
        return;
      }
    }

    // A value filled in place needs no assignment, so only members that had no value, or were
    // reset above, are set.
    if (memberValue == null && member.Info.CanSet())
    {
      member.Info.SetValue(instance, value);
    }
  }

  /// <summary>
  /// Routes an element to the reader for its kind. IXmlSerializable types are checked first and
  /// read through ReadXml, with the instance created if needed. An empty element then gives the
  /// type's default. Base types, structs, dictionaries, lists, arrays and expando objects each have
  /// their own reader, and other objects are built or filled in place. A declared object type with
  /// no instance is read as an expando object.
  /// </summary>
  private object ReadValue(XElement element, TypeContext type, MemberSerializationInfo member, ref object instance)
  {
    if (type.Type.GetInterfaces().Contains(typeof(IXmlSerializable)))
    {
      try
      {
        if (instance == null)
        {
          instance = CreateInstance(element, type);
        }

        using var reader = element.CreateReader();
        // Moves the reader onto the element itself before ReadXml reads it.
        reader.MoveToContent();

        ((IXmlSerializable)instance).ReadXml(reader);
      }
      catch (Exception ex)
      {
        HandleError(ex, $"Error deserializing {type}.", _ignoreErrors);
      }

      return instance;
    }
    else if (element.IsEmpty)
    {
      // A null value is written with a short empty tag and reads back as the default here. An
      // empty string is closed with a full end tag, so it is not IsEmpty and reads back as empty
      // text, which keeps null and "" distinct.
      return type.Type.Default();
    }

    var instanceType = TypeConverter.InstanceType(type);

    if (instanceType == InstanceTypes.BaseType)
    {
      return ReadBaseType(element, type);
    }
    else if (instanceType == InstanceTypes.Struct)
    {
      return ReadInstance(element, type);
    }
    else if (instanceType == InstanceTypes.Dictionary)
    {
      return ReadDictionary(element, type, member, instance);
    }
    else if (instanceType == InstanceTypes.List)
    {
      return ReadList(element, type, member, instance);
    }
    else if (instanceType == InstanceTypes.Array)
    {
      return ReadArray(element, type, member);
    }
    else if (instanceType == InstanceTypes.ExpandoObject || (instance == null && type.Type == typeof(object)))
    {
      return ReadExpandoObject(element);
    }
    else if (instance == null)
    {
      return ReadInstance(element, type);
    }
    else
    {
      ReadInstance(element, instance);
      return instance;
    }
  }

  private object ReadBaseType(XElement element, TypeContext type)
  {
    return ReadBaseType(element.Value, type);
  }

  /// <summary>
  /// The element's text is parsed by TypeConverter.FromString for the target type.
  /// </summary>
  private object ReadBaseType(string value, TypeContext type)
  {
    return TypeConverter.FromString(type.Type, value);
  }

  /// <summary>
  /// Builds an ExpandoObject with one key per child element name. A child's Type attribute picks
  /// its type. A child without one, or with a name that cannot be resolved, is read as a nested
  /// expando object.
  /// </summary>
  private object ReadExpandoObject(XElement element)
  {
    // A leaf with no child elements gives null, so text in a child without a resolvable Type
    // attribute is not kept.
    if (!element.HasElements)
    {
      return null;
    }

    IDictionary<string, object> expando = new System.Dynamic.ExpandoObject();

    foreach (var item in element.Elements())
    {
      XAttribute attr = item.Attribute(TYPE);
      Type type = attr != null && attr.Value.IsNotNullOrEmpty() ? GetType(attr.Value, true) ?? typeof(System.Dynamic.ExpandoObject) : typeof(System.Dynamic.ExpandoObject);

      // Children with the same name overwrite one another under a single key, and the last one
      // wins.
      expando[item.Name.ToString()] = ReadValue(item, TypeContext.GetContext(type), null);
    }

    return expando;
  }

  /// <summary>
  /// Reads Item elements, each holding a key element and a value element, into a new or an existing
  /// dictionary. Key and value types come from a Type attribute when it is assignable, then from
  /// the dictionary attribute's KeyType and ValueType, then from the declared type's generic
  /// arguments, and finally object.
  /// </summary>
  private object ReadDictionary(XElement element, TypeContext type, MemberSerializationInfo member, object instance)
  {
    var info = member?.GetDictionaryAttribute() ?? TypeSerializationInfo.Get(type).GetDictionaryAttribute();
    var dictionary = (instance ?? CreateInstance(element, type)) as IDictionary;
    TypeContext declareType = member != null ? TypeContext.GetContext(member.Info.GetValueType()) : type;

    Type[] declareTypeParams = null;

    if (declareType.Type.IsInterface)
    {
      declareTypeParams = GenericTypeArguments(declareType.Type);
    }
    else
    {
      // For a class, the first implemented interface with two generic arguments supplies the key
      // and value types, for example string and int for a Dictionary<string, int>.
      foreach (var n in declareType.Type.GetInterfaces())
      {
        declareTypeParams = GenericTypeArguments(n);

        if (declareTypeParams.Length == 2)
        {
          break;
        }
      }
    }

    Type declareKeyType = declareTypeParams != null && declareTypeParams.Length == 2 ? declareTypeParams[0] : typeof(object);
    Type declareValueType = declareTypeParams != null && declareTypeParams.Length == 2 ? declareTypeParams[1] : typeof(object);
    object tempInstance = null;

    foreach (var child in element.Elements())
    {
      var keyElement = child.Element(info.KeyElement);
      var valueElement = child.Element(info.ValueElement);
      Type keyInfo = null;
      Type valueInfo = null;

      XAttribute attr = keyElement.Attribute(TYPE);

      if (attr != null)
      {
        // checkOnly is false here, so an unknown key type name throws unless errors are ignored.
        keyInfo = GetType(attr.Value, false, info.KeyType ?? declareKeyType);
      }

      attr = valueElement.Attribute(TYPE);

      if (attr != null)
      {
        valueInfo = GetType(attr.Value, false, info.ValueType ?? declareValueType);
      }

      if (keyInfo == null)
      {
        keyInfo = info.KeyType ?? declareKeyType;
      }

      if (valueInfo == null)
      {
        valueInfo = info.ValueType ?? declareValueType;
      }

      try
      {
        tempInstance = null;
        var key = ReadValue(keyElement, TypeContext.GetContext(keyInfo), null, ref tempInstance);

        // Null keys are skipped, because IDictionary cannot hold them.
        if (key != null)
        {
          var valueType = TypeContext.GetContext(valueInfo);
          var valueInstanceType = TypeConverter.InstanceType(valueType);
          object existing = dictionary.Contains(key) ? dictionary[key] : null;

          // A read-only dictionary takes no new keys, so only values already present are filled in
          // place and all other entries are dropped.
          if (!declareType.IsReadOnlyDictionary)
          {
            // Base-type values and absent entries are replaced by remove-then-add. Existing object
            // values are filled in place, which keeps references held elsewhere valid.
            if (valueInstanceType == InstanceTypes.BaseType || existing == null)
            {
              tempInstance = null;
              var value = ReadValue(valueElement, valueType, null, ref tempInstance);

              if (dictionary.Contains(key))
              {
                dictionary.Remove(key);
              }

              dictionary.Add(key, value);
            }
            else if (existing != null)
            {
              ReadValue(valueElement, valueType, null, ref existing);
            }
          }
          else if (existing != null)
          {
            ReadValue(valueElement, valueType, null, ref existing);
          }
        }
      }
      catch
      {
        // Entries whose key or value type is an enum are skipped when they fail, so one unknown
        // enum name drops a single entry instead of the whole dictionary.
        if (!keyInfo.IsEnum && !valueInfo.IsEnum)
        {
          throw;
        }
      }
    }

    return dictionary;
  }

  /// <summary>
  /// Fills a new or existing list from its child elements, reading each child under its Type
  /// attribute or the declared item type.
  /// </summary>
  private object ReadList(XElement element, TypeContext type, MemberSerializationInfo member, object instance)
  {
    var info = member?.GetArrayAttribute() ?? TypeSerializationInfo.Get(type).GetArrayAttribute();

    if (type.IsGenericEnumerableType)
    {
      type = TypeContext.GetContext(typeof(List<>).MakeGenericType(type.GetItemType()));
    }

    object list = instance ?? CreateInstance(element, type);
    // Clear is called first, so reading into an existing list replaces its contents instead of
    // appending to them.
    list.GetType().GetMethod("Clear")?.Invoke(list, null);

    var items = element.Elements();

    if (items.Count() > 0)
    {
      var itemType = type.GetItemType();
      object tempInstance = null;
      // Add is looked up for the exact item type, and items are added in document order, each read
      // into a fresh value.
      var addMethod = list.GetType().GetMethod("Add", new Type[] { itemType });

      foreach (var child in items)
      {
        Type childType = null;
        XAttribute attr = child.Attribute(TYPE);

        if (attr != null)
        {
          var typeInfo = GetType(attr.Value, true, info.ItemType ?? itemType);

          if (typeInfo != null)
          {
            childType = typeInfo;
          }
        }

        if (childType == null)
        {
          childType = info.ItemType ?? itemType;
        }

        try
        {
          tempInstance = null;
          addMethod.Invoke(list, new object[] { ReadValue(child, TypeContext.GetContext(childType), null, ref tempInstance) });
        }
        catch
        {
          // Enum items that fail to read are skipped; any other failure propagates.
          if (!childType.IsEnum)
          {
            throw;
          }
        }
      }
    }

    return list;
  }

  /// <summary>
  /// Collects items in an ArrayList and copies them into a typed array. Arrays are always built new
  /// and never filled in place. Enum items that fail are dropped, so the array can be shorter than
  /// the number of child elements.
  /// </summary>
  private object ReadArray(XElement element, TypeContext type, MemberSerializationInfo member)
  {
    var info = member?.GetArrayAttribute() ?? TypeSerializationInfo.Get(type).GetArrayAttribute();
    Type itemType = type.GetItemType();
    var list = new ArrayList();
    object tempInstance = null;

    foreach (var child in element.Elements())
    {
      Type childType = null;
      XAttribute attr = child.Attribute(TYPE);

      if (attr != null)
      {
        var typeInfo = GetType(attr.Value, true, info.ItemType ?? itemType);

        if (typeInfo != null)
        {
          childType = typeInfo;
        }
      }

      if (childType == null)
      {
        childType = info.ItemType ?? itemType;
      }

      try
      {
        tempInstance = null;
        list.Add(ReadValue(child, TypeContext.GetContext(childType), null, ref tempInstance));
      }
      catch
      {
        if (!childType.IsEnum)
        {
          throw;
        }
      }
    }

    // The copy uses the declared item type, so items read under a subtype Type attribute still
    // fit.
    return list.ToArray(itemType);
  }

  /// <summary>
  /// Merges serializer settings for a type and, optionally, one of its members. A member attribute
  /// marked serializable overrides Element, Default, StoreType and Type where it sets them, and one
  /// marked non-serializable replaces the settings whole. Without a member attribute,
  /// [NonSerialized] fields and [XmlIgnore] members are excluded. Element falls back to the member
  /// name, or to GetName for the type.
  /// </summary>
  internal static XmlSerializerAttribute GetAttribute(Type type, MemberInfo member = null)
  {
    // GetCustomAttributes builds new attribute objects on each call, so the merges below do not
    // change the type attribute that other lookups see.
    XmlSerializerAttribute info = type.GetCustomAttributes<XmlSerializerAttribute>(true).FirstOrDefault() ?? new XmlSerializerAttribute();

    if (member != null)
    {
      var memberInfo = member.GetCustomAttributes<XmlSerializerAttribute>(true).FirstOrDefault();

      if (memberInfo != null)
      {
        if (memberInfo.Serializable)
        {
          if (!string.IsNullOrWhiteSpace(memberInfo.Element))
          {
            info.Element = memberInfo.Element;
          }

          if (memberInfo.Default != null)
          {
            info.Default = memberInfo.Default;
          }

          // A member can only switch StoreType on, never off.
          if (memberInfo.StoreType)
          {
            info.StoreType = true;
          }

          if (memberInfo.Type != null)
          {
            info.Type = memberInfo.Type;
          }
        }
        else
        {
          // The non-serializable member attribute is used as it is, so that member is skipped when
          // reading and writing.
          info = memberInfo;
        }
      }
      else if ((member.MemberType == MemberTypes.Field && member.GetCustomAttributes<NonSerializedAttribute>(true).Any()) || member.GetCustomAttributes<System.Xml.Serialization.XmlIgnoreAttribute>(true).Any())
      {
        info.Serializable = false;
      }
    }

    if (string.IsNullOrWhiteSpace(info.Element))
    {
      if (member != null)
      {
        info.Element = member.Name;
      }
      else if (type != null)
      {
        info.Element = GetName(type);
      }
    }

    return info;
  }

  /// <summary>
  /// Same merge for collections: the member's ItemElement, StoreItemType and ItemType override the
  /// type's, and items default to an element named Item.
  /// </summary>
  internal static XmlSerializerArrayAttribute GetArrayAttribute(Type type, MemberInfo member = null)
  {
    XmlSerializerArrayAttribute info;
    object[] attributes = type.GetCustomAttributes(typeof(XmlSerializerArrayAttribute), true);

    if (attributes.Length > 0)
    {
      info = (XmlSerializerArrayAttribute)attributes[0];
    }
    else
    {
      info = new XmlSerializerArrayAttribute();
    }

    if (member != null)
    {
      attributes = member.GetCustomAttributes(typeof(XmlSerializerArrayAttribute), true);

      if (attributes.Length > 0)
      {
        var memberInfo = (XmlSerializerArrayAttribute)attributes[0];

        if (!string.IsNullOrWhiteSpace(memberInfo.ItemElement))
        {
          info.ItemElement = memberInfo.ItemElement;
        }

        if (memberInfo.StoreItemType)
        {
          info.StoreItemType = true;
        }

        if (memberInfo.ItemType != null)
        {
          info.ItemType = memberInfo.ItemType;
        }
      }
    }

    if (string.IsNullOrWhiteSpace(info.ItemElement))
    {
      info.ItemElement = "Item";
    }

    return info;
  }

  /// <summary>
  /// Same merge for dictionaries. With nothing set, each entry is written as an Item element
  /// holding a Key and a Value element.
  /// </summary>
  internal static XmlSerializerDictionaryAttribute GetDictionaryAttribute(Type type, MemberInfo member = null)
  {
    XmlSerializerDictionaryAttribute info;
    object[] attributes = type.GetCustomAttributes(typeof(XmlSerializerDictionaryAttribute), true);

    if (attributes.Length > 0)
    {
      info = (XmlSerializerDictionaryAttribute)attributes[0];
    }
    else
    {
      info = new XmlSerializerDictionaryAttribute();
    }

    if (member != null)
    {
      attributes = member.GetCustomAttributes(typeof(XmlSerializerDictionaryAttribute), true);

      if (attributes.Length > 0)
      {
        var memberInfo = (XmlSerializerDictionaryAttribute)attributes[0];

        if (!string.IsNullOrWhiteSpace(memberInfo.ItemElement))
        {
          info.ItemElement = memberInfo.ItemElement;
        }

        if (!string.IsNullOrWhiteSpace(memberInfo.KeyElement))
        {
          info.KeyElement = memberInfo.KeyElement;
        }

        if (!string.IsNullOrWhiteSpace(memberInfo.ValueElement))
        {
          info.ValueElement = memberInfo.ValueElement;
        }

        if (memberInfo.KeyType != null)
        {
          info.KeyType = memberInfo.KeyType;
        }

        if (memberInfo.ValueType != null)
        {
          info.ValueType = memberInfo.ValueType;
        }

        if (memberInfo.StoreKeyType)
        {
          info.StoreKeyType = true;
        }

        if (memberInfo.StoreValueType)
        {
          info.StoreValueType = true;
        }
      }
    }

    if (string.IsNullOrWhiteSpace(info.ItemElement))
    {
      info.ItemElement = "Item";
    }

    if (string.IsNullOrWhiteSpace(info.KeyElement))
    {
      info.KeyElement = "Key";
    }

    if (string.IsNullOrWhiteSpace(info.ValueElement))
    {
      info.ValueElement = "Value";
    }

    return info;
  }

  #endregion

  #region Xml Serialization

  /// <summary>
  /// Chooses how to write a value by its kind. Base types become text, IXmlSerializable values
  /// write themselves, dictionaries and arrays or lists write item elements, and expando objects
  /// write one element per key. Under an expando root, other objects go through
  /// WriteExpandoInstance, which groups members by category; otherwise WriteInstance writes their
  /// members flat.
  /// </summary>
  private void WriteValue(XmlWriter writer, object value, TypeContext type, MemberSerializationInfo member = null)
  {
    var instanceType = TypeConverter.InstanceType(type);

    if (instanceType == InstanceTypes.BaseType)
    {
      writer.WriteString(TypeConverter.ToString(value));
    }
    else if (type.Type.GetInterfaces().Contains(typeof(IXmlSerializable)))
    {
      ((IXmlSerializable)value).WriteXml(writer);
    }
    else if (instanceType == InstanceTypes.Dictionary)
    {
      WriteDictionary(writer, type, value, member);
    }
    else if (instanceType == InstanceTypes.Array || instanceType == InstanceTypes.List)
    {
      WriteList(writer, type, value, member);
    }
    else if (instanceType == InstanceTypes.ExpandoObject)
    {
      WriteExpandoObject(writer, value);
    }
    else if (_rootType.IsExpandoObject)
    {
      WriteExpandoInstance(writer, type, value);
    }
    else
    {
      WriteInstance(writer, type, value);
    }
  }

  /// <summary>
  /// Each key becomes an element name, and a key that is not a valid XML name makes the writer
  /// throw.
  /// </summary>
  private void WriteExpandoObject(XmlWriter writer, object instance)
  {
    foreach (var pair in instance as IDictionary<string, object>)
    {
      writer.WriteStartElement(pair.Key);

      TypeContext valueType = TypeContext.GetContext(pair.Value != null ? pair.Value.GetType() : typeof(object));

      if (StoreType(valueType, valueType))
      {
        writer.WriteAttributeString(TYPE, GetFullName(valueType));
      }

      if (pair.Value != null)
      {
        WriteValue(writer, pair.Value, valueType);
        writer.WriteFullEndElement();
      }
      else
      {
        // A null value gets a short empty tag, which ReadValue reads back as a default.
        writer.WriteEndElement();
      }
    }
  }

  /// <summary>
  /// Writes members grouped by CategoryAttribute. Members of one category share a wrapper named by
  /// CleanElementName, and groups appear in the order their category is first seen. Only settable
  /// members, or members of list, collection, dictionary or reference type that ReadMember can fill
  /// in place, are kept.
  /// </summary>
  private void WriteExpandoInstance(XmlWriter writer, TypeContext type, object instance)
  {
    var info = TypeSerializationInfo.Get(type);

    if (!info.Attribute.Serializable)
    {
      return;
    }

    var categoryMembers = new List<(string Category, List<MemberSerializationInfo> Members)?>();

    foreach (var member in info.Members)
    {
      if (member.Attribute.Serializable)
      {
        var memberType = TypeContext.GetContext(member.Info.GetValueType());

        if (member.Info.CanSet() || memberType.IsList || memberType.IsCollection || memberType.IsDictionary || TypeConverter.InstanceType(memberType) == InstanceTypes.ReferenceType)
        {
          var categoryAttr = member.Info.GetCustomAttribute<CategoryAttribute>(true);
          string catagory = categoryAttr?.Category ?? string.Empty;
          // An empty category is never matched, so each uncategorized member starts a group of its
          // own and is written without a wrapper.
          var categoryMember = catagory.Length > 0 ? categoryMembers.FirstOrDefault(i => i.Value.Category == catagory) : null;

          if (categoryMember == null)
          {
            // The tuples are nullable so that FirstOrDefault can return null when no group
            // matches.
            categoryMember = (catagory, new List<MemberSerializationInfo>());
            categoryMembers.Add(categoryMember);
          }

          categoryMember.Value.Members.Add(member);
        }
      }
    }

    foreach (var categoryMetadata in categoryMembers)
    {
      if (categoryMetadata.Value.Category.Length > 0)
      {
        writer.WriteStartElement(CleanElementName(categoryMetadata.Value.Category));

        foreach (var member in categoryMetadata.Value.Members)
        {
          WriteMember(writer, member, instance, info);
        }

        writer.WriteFullEndElement();
      }
      else
      {
        foreach (var member in categoryMetadata.Value.Members)
        {
          WriteMember(writer, member, instance, info);
        }
      }
    }
  }

  /// <summary>
  /// Writes each serializable member in TypeSerializationInfo order with no category wrappers.
  /// ReadMember still finds them because it reads from the element itself when a wrapper is
  /// missing.
  /// </summary>
  private void WriteInstance(XmlWriter writer, TypeContext type, object instance)
  {
    var info = TypeSerializationInfo.Get(type);

    if (!info.Attribute.Serializable)
    {
      return;
    }

    foreach (var member in info.Members)
    {
      if (member.Attribute.Serializable)
      {
        WriteMember(writer, member, instance, info);
      }
    }
  }

  /// <summary>
  /// Writes one property or field as a child element. Non-null values get a Type attribute when
  /// StoreType requires one, and a full end tag. Null values get a short empty tag, with a Type
  /// attribute only when StoreType compares the declared type to itself as true.
  /// </summary>
  private void WriteMember(XmlWriter writer, MemberSerializationInfo member, object instance, TypeSerializationInfo info)
  {
    if (member.Info is PropertyInfo propInfo)
    {
      var serInfo = member.Attribute;
      TypeContext declareType = TypeContext.GetContext(serInfo.Type ?? propInfo.PropertyType);
      object value = propInfo.GetValue(instance, new object[0]);

      if (value != null)
      {
        TypeContext instanceType = TypeContext.GetContext(serInfo.Type ?? value.GetType());

        // A reference object with no settable member could not be read back, so for a property its
        // element is left out entirely.
        if (TypeConverter.InstanceType(instanceType) == InstanceTypes.ReferenceType && !instanceType.GetMembers(true).Any(m => m.CanSet()))
        {
          return;
        }

        writer.WriteStartElement(serInfo.Element);

        if (serInfo.StoreType || (serInfo.Type == null && StoreType(declareType, instanceType)))
        {
          writer.WriteAttributeString(TYPE, GetFullName(instanceType));
        }

        WriteValue(writer, value, instanceType, member);
        writer.WriteFullEndElement();
      }
      else
      {
        writer.WriteStartElement(serInfo.Element);

        if (serInfo.StoreType || StoreType(declareType, declareType))
        {
          writer.WriteAttributeString(TYPE, GetFullName(declareType));
        }

        writer.WriteEndElement();
      }

      return;
    }

    if (member.Info is FieldInfo fieldInfo)
    {
      var serInfo = member.Attribute;
      // For a field the element is opened before the value check, so a field holding an object
      // with no settable member still leaves an empty element.
      writer.WriteStartElement(serInfo.Element);
      TypeContext declareType = TypeContext.GetContext(serInfo.Type ?? fieldInfo.FieldType);
      object value = fieldInfo.GetValue(instance);

      if (value != null)
      {
        TypeContext instanceType = TypeContext.GetContext(serInfo.Type ?? value.GetType());

        if (TypeConverter.InstanceType(instanceType) == InstanceTypes.ReferenceType && !instanceType.GetMembers(true).Any(m => m.CanSet()))
        {
          writer.WriteEndElement();
          return;
        }

        if (serInfo.StoreType || (serInfo.Type == null && StoreType(declareType, instanceType)))
        {
          writer.WriteAttributeString(TYPE, GetFullName(instanceType));
        }

        WriteValue(writer, value, instanceType, member);
        writer.WriteFullEndElement();
      }
      else
      {
        if (serInfo.StoreType || StoreType(declareType, declareType))
        {
          writer.WriteAttributeString(TYPE, GetFullName(declareType));
        }

        writer.WriteEndElement();
      }
    }
  }

  /// <summary>
  /// Writes one item element per entry, using the settings from GetArrayAttribute. Items whose
  /// runtime type StoreType finds different from the declared item type get a Type attribute. Null
  /// items get a short empty tag.
  /// </summary>
  private void WriteList(XmlWriter writer, TypeContext type, object list, MemberSerializationInfo member)
  {
    var info = member?.GetArrayAttribute() ?? TypeSerializationInfo.Get(type).GetArrayAttribute();
    TypeContext listType;

    if (member?.Info is PropertyInfo propInfo)
    {
      // For a property, the declared item type comes from the property's type rather than the
      // runtime collection, so items are compared against what ReadMember will expect.
      listType = TypeContext.GetContext(TypeContext.GetContext(propInfo.PropertyType).GetItemType());
    }
    else
    {
      listType = TypeContext.GetContext(type.GetItemType());
    }

    foreach (var item in (IEnumerable)list)
    {
      writer.WriteStartElement(info.ItemElement);

      if (item != null)
      {
        TypeContext itemType = TypeContext.GetContext(info.ItemType ?? item.GetType());

        if (info.StoreItemType || (info.ItemType == null && StoreType(listType, itemType)))
        {
          writer.WriteAttributeString(TYPE, GetFullName(itemType));
        }

        WriteValue(writer, item, itemType);
        writer.WriteFullEndElement();
      }
      else
      {
        if (info.StoreItemType || StoreType(listType, listType))
        {
          writer.WriteAttributeString(TYPE, GetFullName(listType));
        }

        writer.WriteEndElement();
      }
    }
  }

  /// <summary>
  /// Writes each entry as an Item element with Key and Value children. Declared key and value types
  /// come from the first interface with two generic arguments, or object when there is none. Keys
  /// always get a full end tag, and null values get a short empty tag.
  /// </summary>
  private void WriteDictionary(XmlWriter writer, TypeContext type, object value, MemberSerializationInfo member)
  {
    var info = member?.GetDictionaryAttribute() ?? TypeSerializationInfo.Get(type).GetDictionaryAttribute();
    Type entryType = type.Type.GetInterfaces().FirstOrDefault(i => GenericTypeArguments(i).Length == 2);
    TypeContext keyListType = TypeContext.GetContext(entryType != null ? entryType.GetGenericArguments()[0] : typeof(object));
    TypeContext valueListType = TypeContext.GetContext(entryType != null ? entryType.GetGenericArguments()[1] : typeof(object));

    foreach (DictionaryEntry item in (IDictionary)value)
    {
      writer.WriteStartElement(info.ItemElement);

      writer.WriteStartElement(info.KeyElement);
      TypeContext keyType = TypeContext.GetContext(info.KeyType ?? item.Key.GetType());

      if (info.StoreKeyType || (info.KeyType == null && StoreType(keyListType, keyType)))
      {
        writer.WriteAttributeString(TYPE, GetFullName(keyType));
      }

      WriteValue(writer, item.Key, keyType);
      writer.WriteFullEndElement();

      writer.WriteStartElement(info.ValueElement);

      if (item.Value != null)
      {
        TypeContext valueType = TypeContext.GetContext(info.ValueType ?? item.Value.GetType());

        if (info.StoreValueType || (info.ValueType == null && StoreType(valueListType, valueType)))
        {
          writer.WriteAttributeString(TYPE, GetFullName(valueType));
        }

        WriteValue(writer, item.Value, valueType);
        writer.WriteFullEndElement();
      }
      else
      {
        if (info.StoreValueType || StoreType(valueListType, valueListType))
        {
          writer.WriteAttributeString(TYPE, GetFullName(valueListType));
        }

        writer.WriteEndElement();
      }

      writer.WriteFullEndElement();
    }
  }

  /// <summary>
  /// For example, "Display Options-Advanced" becomes "DisplayOptions_Advanced".
  /// </summary>
  private static string CleanElementName(string name)
  {
    return name.Replace(" ", string.Empty).Replace('-', '_');
  }

  /// <summary>
  /// Builds a default element name for a type. Arrays become ArrayOf plus the element name,
  /// generics drop the backtick arity and join their arguments with Of and And,
  /// IEnumerable&lt;T&gt; becomes ListOf, and Nullable&lt;T&gt; uses T's name alone. Examples:
  /// int[] gives ArrayOfInt32, Dictionary&lt;string, int&gt; gives DictionaryOfStringAndInt32, and
  /// int? gives Int32.
  /// </summary>
  private static string GetName(Type type)
  {
    string name;

    if (type.IsArray)
    {
      name = "ArrayOf" + GetName(type.GetElementType());
    }
    else if (type.IsGenericType)
    {
      Type[] genericArgs = type.GetGenericArguments();

      name = GetName(genericArgs[0]);
      Type genericDef = type.GetGenericTypeDefinition();

      if (genericDef != typeof(Nullable<>))
      {
        int tickIndex = type.Name.IndexOf('`');
        name = (genericDef == typeof(IEnumerable<>) ? "List" : tickIndex < 0 ? type.Name : type.Name.Substring(0, tickIndex)) + "Of" + name;
      }

      for (int i = 1; i < genericArgs.Length; i++)
      {
        name += "And" + GetName(genericArgs[i]);
      }
    }
    else
    {
      name = type.Name;
    }

    return name;
  }

  /// <summary>
  /// Produces the text of a Type attribute. Names found in PrimitiveTypeNames use their short form,
  /// and expando objects are looked up as object. A generic type lists each argument's full name in
  /// its own brackets inside an outer pair, which is the shape GetType and GetGenericTypes parse
  /// back. Types that are not system types get the assembly's simple name appended, without a
  /// version.
  /// </summary>
  private string GetFullName(TypeContext type)
  {
    string primitiveType;

    if (FENVAVEL.Extensions.TypeExtensions.PrimitiveTypeNames.TryGetValue(type.IsExpandoObject ? typeof(object) : type.Type, out primitiveType))
    {
      return primitiveType;
    }

    string name;

    if (type.Type.IsGenericType)
    {
      name = type.Namespace + "." + type.Name;

      // Under an expando root, generic arguments that are not base types are recorded as object.
      var typeArgs = type.Type.GetGenericArguments().Select(t => _rootType.IsExpandoObject && TypeConverter.InstanceType(t) != InstanceTypes.BaseType ? typeof(object) : t);
      name += "[" + typeArgs.Select(t => "[" + GetFullName(TypeContext.GetContext(t)) + "]").ToString(", ") + "]";
    }
    else
    {
      name = type.Type.FullName;
    }

    if (!type.IsSystemType)
    {
      name += ", " + type.Type.Assembly.GetName().Name;
    }

    return name;
  }

  private static string StripTypeVersionData(string typeName)
  {
    string[] toRemove = new[] { "Version=", "PublicKeyToken=", "Culture=" };
    bool removed = true;

    while (removed)
    {
      removed = false;

      foreach (string part in toRemove)
      {
        int i = typeName.IndexOf(part);

        if (i >= 0)
        {
          removed = true;
          int end = typeName.IndexOf(',', i);
          int genEnd = typeName.IndexOf(']', i);

          if (end > 0 && end < genEnd)
          {
            int count = end - i + 1;
            typeName = typeName.Remove(i, count);
          }
          else if (genEnd > 0)
          {
            while (i > 0 && (typeName[i] != ',' && typeName[i] != ']'))
            {
              i--;
            }

            int count = genEnd - i;
            typeName = typeName.Remove(i, count);
          }
        }
      }
    }

    return typeName;
  }

  /// <summary>
  /// Resolves the text of a Type attribute. Short names from PrimitiveTypeNames are checked first,
  /// then Type.GetType, then a cached scan of loaded assemblies. An unresolved name returns null
  /// when checkOnly is set or errors are ignored, and throws TypeLoadException otherwise.
  /// </summary>
  private Type GetType(string name, bool checkOnly = false, Type declaredType = null)
  {
    Type[] genericArgs = null;
    int i = name.IndexOf('[');

    if (i > -1)
    {
      int j = name.LastIndexOf(']');

      // Something must lie between the brackets, so array notation such as "Int32[]", where j - i
      // is 1, stays in the name.
      if (j - i > 1)
      {
        genericArgs = GetGenericTypes(name.Substring(i + 1, j - i - 1));
        // For example, "System.Collections.Generic.List`1[[System.String]]" leaves the definition
        // name "System.Collections.Generic.List`1" and one generic argument.
        name = name.Substring(0, i) + name.Substring(j + 1);
      }
    }

    if (FENVAVEL.Extensions.TypeExtensions.PrimitiveTypeNames.TryGetKeyOf(name, out Type type))
    {
      return type;
    }

    type = Type.GetType(name);

    if (type == null)
    {
      // The cache check and the fill happen under one lock, so concurrent callers scan for a given
      // name only once.
      lock (_types)
      {
        if (!_types.ContainsKey(name))
        {
          i = name.IndexOf(',');
          // Assembly.GetType takes no assembly qualifier, so only the part before the first comma
          // is searched, and the first loaded assembly that defines it wins.
          string typeName = i > 0 ? name.Substring(0, i).Trim() : name;

          foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
          {
            type = assembly.GetType(typeName);

            if (type != null)
            {
              break;
            }
          }

          // A miss is stored as null and reused for later lookups of the same name.
          _types.Add(name, type);
        }

        type = _types[name];
      }
    }

    if (type == null )
    {
      if (!checkOnly && !_ignoreErrors)
      {
        throw new TypeLoadException($"Could not load type: {name}");
      }
    }
    else if (genericArgs != null && genericArgs.Length > 0)
    {
      // MakeGenericType throws ArgumentException if the argument count does not match the
      // definition.
      type = type.MakeGenericType(genericArgs);
    }

    // A named type that the declared type cannot hold is ignored, so the data can only pick the
    // declared type or one derived from it.
    return declaredType == null || type == null || declaredType.IsAssignableFrom(type) ? type : null;
  }

  /// <summary>
  /// Splits a generic argument list by bracket depth. Each top-level [...] group becomes one name
  /// resolved by GetType, and text between groups such as ", " is dropped. Nested brackets stay
  /// inside their group, so arguments that are themselves generic resolve recursively. Example:
  /// "[System.String],[System.Int32]" gives two types.
  /// </summary>
  private Type[] GetGenericTypes(string genericTypes)
  {
    var generics = new List<Type>();
    int depth = 0;
    string value = string.Empty;

    foreach (char c in genericTypes)
    {
      if (c == '[')
      {
        depth++;

        if (depth == 1)
        {
          continue;
        }
      }
      else if (c == ']')
      {
        depth--;

        if (depth == 0)
        {
          generics.Add(GetType(value));
          value = string.Empty;

          continue;
        }
      }

      if (depth > 0)
      {
        value += c.ToString();
      }
    }

    return generics.ToArray();
  }

  /// <summary>
  /// Decides whether a Type attribute is written. Normally it is written only when the runtime type
  /// differs from the declared one and is public, and never for nullable, generic enumerable, list
  /// or dictionary declarations. Under an expando root it is also written for base types and for
  /// types equal to the declared one. For example, an int held by an expando writes Type and so
  /// reads back as an int instead of null.
  /// </summary>
  private bool StoreType(TypeContext declareType, TypeContext instanceType)
  {
    if (_rootType.IsExpandoObject)
    {
      return !declareType.IsExpandoObject && instanceType.Type != typeof(object) && (declareType.IsNullable || declareType.IsGenericEnumerableType || declareType.IsList || declareType.IsDictionary || declareType.HasDefaultConstructor || TypeConverter.InstanceType(instanceType) == InstanceTypes.BaseType);
    }
    else
    {
      return declareType.Type != instanceType.Type && !declareType.IsNullable && !declareType.IsGenericEnumerableType && !declareType.IsList && !declareType.IsDictionary && instanceType.Type.IsVisible;
    }
  }

  /// <summary>
  /// Returns an empty array for non-generic types and open definitions, so callers can test Length
  /// == 2 without a null check.
  /// </summary>
  private static Type[] GenericTypeArguments(Type type)
  {
    if (type.IsGenericType && !type.IsGenericTypeDefinition)
    {
      return type.GetGenericArguments();
    }

    return Type.EmptyTypes;
  }

  #endregion
}
