using FENVAVEL.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace FENVAVEL.Reflection
{
    /// <summary>
    /// <see cref="TypeContext"/> offers many facilities to facilitate working 
    /// with and inspecting <see cref="Type"/> members, rather than delegating to 
    /// repeatedly inspecting a type's members.
    /// </summary>
    public class TypeContext
    {
        private static readonly Dictionary<Type,TypeContext> _contexts = new Dictionary<Type,TypeContext>();
        private static readonly List<ITypeConverter> _converters = new List<ITypeConverter>();
        private static object _convertersLock = new object();

        private readonly Dictionary<Type,ConstructorMap[]> _constructorMaps = new Dictionary<Type,ConstructorMap[]>();
        private readonly Dictionary<Type,MemberMap[]> _membersMaps = new Dictionary<Type,MemberMap[]>();
        private readonly Dictionary<Type,ConstructorInfo> _constructors = new Dictionary<Type,ConstructorInfo>();

        static TypeContext()
        {
            _converters.Add(new PrimitivesTypeConverter());
            _converters.Add(new IPAddressConverter());
        }

        public static TypeContext GetContext<T>()
        {
            return GetContext(typeof(T));
        }

        public static TypeContext GetContext(Type type)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            // Locks on the shared dictionary itself, so all callers serialise here whatever type
            // they ask for.
            lock (_contexts)
            {
                // One context is built per type and then reused. Every cached trait and map below
                // lives on that single shared instance.
                if (!_contexts.TryGetValue(type, out TypeContext context))
                {
                    context = new TypeContext(type);
                    _contexts.Add(type, context);
                }
                return context;
            }
        }

        public static void AddConverter(ITypeConverter converter)
        {
            if (converter == null)
                throw new ArgumentNullException(nameof(converter));

            // The list holds at most one converter per concrete converter class. A second instance
            // of an already registered class is silently ignored rather than replacing the first.
            lock(_convertersLock)
                if(!_converters.Any((c) => c.GetType() == converter.GetType()))
                    _converters.Add(converter);
        }

        /// <summary>
        /// Converters are tried in registration order and the first whose CanConvert accepts the
        /// pair wins. The two converters added in the static constructor therefore take priority
        /// over any added later.
        /// </summary>
        static ITypeConverter GetConverter(Type fromType, Type toType)
        {
            // The list is read without the converters lock.
            for (int c = 0; c < _converters.Count; c++)
                if (_converters[c].CanConvert(fromType, toType))
                    return _converters[c];

            return null;
        }

        /// <summary>
        /// Clones the specified object, by cloning it 
        /// using the object's type context. If the object is a value type, a copy 
        /// is made of it, otherwise if the object is a class type, a new instance of 
        /// the type is created.
        /// </summary>
        /// <param name="instance">The object to clone.</param>
        /// <returns>Returns a copy of the specified object instance.</returns>
        public static object Clone(object instance)
        {
            if (instance == null)
                return instance;

            return GetContext(instance.GetType()).Copy(instance);
        }

        /// <summary>
        /// Compares two objects for memberwise equality. 
        /// If the objects are not identical, an attempt is made to compare the objects by 
        /// reflecting over each of the objects to determine equality of their properties and/or fields.
        /// </summary>
        /// <param name="instance">Instance to compare with other instance.</param>
        /// <param name="otherInstance">Other instance to compare to instance.</param>
        /// <returns>Returns true if the objects are equal; otherwise returns false.</returns>
        public static bool MemberwiseEquals(object instance, object otherInstance)
        {
            // Reference equality, or both null, short-circuits everything else.
            if (instance == otherInstance)
                return true;

            if (instance == null || otherInstance == null)
                return false;

            TypeContext context = GetContext(instance.GetType()),
                otherContext = GetContext(otherInstance.GetType());

            return MemberwiseEquals(context, otherContext, instance, otherInstance);
        }

        static bool MemberwiseEquals(TypeContext context, TypeContext otherContext, object instance, object otherInstance)
        {
            if (instance == otherInstance)
                return true;

            if (instance == null || otherInstance == null)
                return false;

            // Strings, enums, primitives and structs whose members are all such types compare with
            // their own Equals when both sides have the same type.
            if (context.Equals(otherContext) && context.IsTrueValueType) // Can be nullable or non nullable
                return instance.Equals(otherInstance);

            // Types differ: the other value is converted to this side's type and the comparison
            // restarts on the converted value. A converter that throws makes the pair unequal.
            // With no converter, the structural checks below still apply.
            if (!context.Equals(otherContext))
            {
                // In this case it can't be nullable because it has been normalised to it's non nullable type.
                ITypeConverter converter = GetConverter(otherContext.Type, context.Type);

                if (converter != null)
                {
                    object convertedValue;
                    try
                    {
                        convertedValue = converter.Convert(otherInstance, context.Type);
                    }
                    catch
                    {
                        return false;
                    }

                    return MemberwiseEquals(instance, convertedValue);
                }
            }

            // Two expandos are equal when they hold the same keys, with each value memberwise
            // equal. Key order does not matter.
            if (context.IsExpandoObject && otherContext.IsExpandoObject)
            {
                IDictionary<string,object> objectValues = instance as IDictionary<string, object>,
                    otherObjectValues = otherInstance as IDictionary<string, object>;

                if (objectValues.Count != otherObjectValues.Count)
                    return false;

                foreach(string name in objectValues.Keys)
                {
                    if (!otherObjectValues.ContainsKey(name))
                        return false;

                    if (!MemberwiseEquals(objectValues[name], otherObjectValues[name]))
                        return false;
                }

                return true;
            }

            // When one side is an expando, every expando key must name a public member on the
            // other side with a memberwise-equal value. Members on the typed side that have no
            // matching key are not checked, so the match is one-directional.
            if (context.IsExpandoObject || otherContext.IsExpandoObject)
            {
                IDictionary<string,object> expandoContext = ((context.IsExpandoObject) ? instance : otherInstance) as IDictionary<string,object>;
                IEnumerable<MemberInfo> members = (context.IsExpandoObject) ? otherContext.GetMembers() : context.GetMembers();
                object val = (context.IsExpandoObject) ? otherInstance : instance;

                foreach(KeyValuePair<string,object> kv in expandoContext)
                {
                    MemberInfo member = members.FirstOrDefault(m => m.Name == kv.Key);

                    if (member == null)
                        return false;

                    if (!MemberwiseEquals(kv.Value, member.GetValue(val)))
                        return false;
                }

                return true;
            }

            // Dictionaries need the same count, and every key must be present in the other with a
            // memberwise-equal value. Lookup uses the other dictionary's own key comparison.
            if (context.IsDictionary && otherContext.IsDictionary)
            {
                IDictionary values = (IDictionary)instance;
                IDictionary otherValues = (IDictionary)otherInstance;

                if (values.Count != otherValues.Count)
                    return false;

                foreach (object key in values.Keys)
                {
                    if (!otherValues.Contains(key))
                        return false;

                    if (!MemberwiseEquals(values[key], otherValues[key]))
                        return false;
                }

                return true;
            }

            // Sequences compare element by element in order. Both must run out together; for
            // example [1,2] against [1,2,3] is unequal.
            if (context.IsEnumerable && otherContext.IsEnumerable)
            {
                IEnumerator enumerator = ((IEnumerable)instance).GetEnumerator();
                IEnumerator otherEnumerator = ((IEnumerable)otherInstance).GetEnumerator();

                while (enumerator.MoveNext())
                {
                    if (!otherEnumerator.MoveNext())
                        return false;

                    if (!MemberwiseEquals(enumerator.Current, otherEnumerator.Current))
                        return false;
                }

                if (otherEnumerator.MoveNext())
                    return false; // other is longer

                return true;
            }

            // Same system type that is not a value type, for example a BCL class: its own Equals
            // is trusted instead of reflecting over it.
            if (context.Equals(otherContext) && context.IsSystemType && otherContext.IsSystemType)
                return instance.Equals(otherInstance);

            // Members are paired by name, ignoring case. Members present on only one side are not
            // compared.
            MemberMap[] membersMaps = context.GetMembersMaps(otherContext);

            // Nothing to pair by name, so the comparison falls back to Equals.
            if (membersMaps.Length == 0)
                return instance.Equals(otherInstance);

            // Compare each member
            foreach (MemberMap memberMap in membersMaps)
            {
                if(!MemberwiseEquals(memberMap.SourceContext,
                    memberMap.DestinationContext,
                    memberMap.SourceMember.GetValue(instance),
                    memberMap.DestinationMember.GetValue(otherInstance)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Cached pairing of one source member with the same-named destination member, with the
        /// contexts of their value types. CanSet means the destination can be assigned directly.
        /// IsWriteable without CanSet means the existing destination value is copied into in place.
        /// </summary>
        internal class MemberMap
        {
            public MemberInfo SourceMember;
            public TypeContext SourceContext;
            public MemberInfo DestinationMember;
            public TypeContext DestinationContext;
            public ITypeConverter Converter;
            public bool IsWriteable;
            public bool CanSet;

            public override string ToString()
            {
                return string.Format("Source: {0} Destination: {1}", SourceMember, DestinationMember);
            }
        }

        /// <summary>
        /// One constructor argument's source. IsSelfMap means the value comes from the destination
        /// type's own member of the same name. That value is taken from a named constructorArgs
        /// entry or a self instance, and otherwise falls back to the type's default.
        /// </summary>
        internal class ConstructorMap
        {
            public TypeContext SourceContext;
            public TypeContext DestinationContext;
            public MemberInfo SourceMember;
            public ITypeConverter Converter;
            public bool IsSelfMap;

            public override string ToString()
            {
                return string.Format("Source: {0} Destination: {1}", SourceContext, DestinationContext);
            }
        }

        private TypeContext(Type type)
        {
            Type = type;
        }

        /// <summary>
        /// The context's runtime type.
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// The context's name.
        /// </summary>
        public string Name
        {
            get
            {
                return Type.Name;
            }
        }

        /// <summary>
        /// The context's namespace.
        /// </summary>
        public string Namespace
        {
            get
            {
                return Type.Namespace;
            }
        }

        private bool? _hasDefaultConstructor;
        /// <summary>
        /// Gets a value indicating whether the type has a default constructor.
        /// </summary>
        public bool HasDefaultConstructor
        {
            get
            {
                if (!_hasDefaultConstructor.HasValue)
                    _hasDefaultConstructor = Type.HasDefaultConstructor();

                return _hasDefaultConstructor.Value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the type is a primitive type.
        /// </summary>
        public bool IsPrimitive
        {
            get
            {
                return Type.IsPrimitive;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the type is an enum type.
        /// </summary>
        public bool IsEnum
        {
            get
            {
                return Type.IsEnum;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the type is a value type.
        /// </summary>
        public bool IsValueType
        {
            get
            {
                return Type.IsValueType;
            }
        }

        private bool? _isTrueValueType;
        /// <summary>
        /// Gets a value indicating whether the type is a value type i.e., a struct, enum or primitive type.
        /// </summary>
        public bool IsTrueValueType
        {
            get
            {
                if (!_isTrueValueType.HasValue)
                {
                    // String counts here even though it is a reference type, because it is
                    // immutable and compared by value. A user struct counts only if every public
                    // member's type counts too. A struct that contains itself through members
                    // would recurse without end.
                    if (Type.IsPrimitive || Type.IsEnum || Type == typeof(string))
                        _isTrueValueType = true;
                    else if (!Type.IsValueType)
                        _isTrueValueType = false;
                    else if (IsSystemType)
                        _isTrueValueType = true;
                    else
                        _isTrueValueType = GetMembers().All(m => GetContext(m.GetValueType()).IsTrueValueType);
                }
                return _isTrueValueType.Value;
            }
        }

        private bool? _isSystemType;
        /// <summary>
        /// Gets a value indicating whether the type is a system type e.g., in the System namespace.
        /// </summary>
        public bool IsSystemType
        {
            get
            {
                // Decided by the module scope name, so any module whose name starts with "System."
                // qualifies, whatever its namespace.
                if (!_isSystemType.HasValue)
                    _isSystemType = Type.Module.ScopeName.StartsWith("System.");

                return _isSystemType.Value;
            }
        }

        private bool? _isSystemValueType;
        /// <summary>
        /// Gets a value indicating whether the type is a primitive type, 
        /// or an enum type, or a system type.
        /// </summary>
        public bool IsSystemValueType
        {
            get
            {
                if (!_isSystemValueType.HasValue)
                    _isSystemValueType = Type.IsPrimitive || 
                        Type.IsEnum ||
                        Type == typeof(string) ||
                        (Type.IsValueType && IsSystemType);

                return _isSystemValueType.Value;
            }
        }

        private bool? _isExpandoObject;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="ExpandoObject"/>.
        /// </summary>
        public bool IsExpandoObject
        {
            get
            {
                if (!_isExpandoObject.HasValue)
                    _isExpandoObject = Type == typeof(System.Dynamic.ExpandoObject);

                return _isExpandoObject.Value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the type is an array.
        /// </summary>
        public bool IsArray
        {
            get
            {
                return Type.IsArray;
            }
        }

        private bool? _isDictionary;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="IDictionary"/>.
        /// </summary>
        public bool IsDictionary
        {
            get
            {
                // The generic check is tried first because a type implementing only IDictionary<,>
                // is not assignable to the non-generic IDictionary.
                if (!_isDictionary.HasValue)
                    _isDictionary = IsGenericDictionary || typeof(IDictionary).IsAssignableFrom(Type);

                return _isDictionary.Value;
            }
        }

        private bool? _isGenericDictionary;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="IDictionary{TKey, TValue}"/>.
        /// </summary>
        public bool IsGenericDictionary
        {
            get
            {
                if (!_isGenericDictionary.HasValue)
                    _isGenericDictionary = 
                        Type.IsConstructionOf(typeof(IDictionary<,>)) ||
                        Type.IsConstructionOf(typeof(IReadOnlyDictionary<,>));

                return _isGenericDictionary.Value;
            }
        }

        private bool? _isReadOnlyDictionary;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="IReadOnlyDictionary{TKey, TValue}"/>.
        /// </summary>
        public bool IsReadOnlyDictionary
        {
            get
            {
                if (!_isReadOnlyDictionary.HasValue)
                    _isReadOnlyDictionary = Type.IsGenericType && Type.GetGenericTypeDefinition() == typeof(IReadOnlyDictionary<,>);

                return _isReadOnlyDictionary.Value;
            }
        }

        private bool? _isCollection;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="ICollection{T}"/>.
        /// </summary>
        public bool IsCollection
        {
            get
            {
                if (!_isCollection.HasValue)
                    _isCollection = Type.IsConstructionOf(typeof(ICollection<>));

                return _isCollection.Value;
            }
        }

        private bool? _isList;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="IList"/> or <see cref="IList{T}"/>.
        /// </summary>
        public bool IsList
        {
            get
            {
                if (!_isList.HasValue)
                    _isList = Type.IsConstructionOf(typeof(IList<>)) || typeof(IList).IsAssignableFrom(Type);

                return _isList.Value;
            }
        }

        private bool? _isReadOnlyList;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="IReadOnlyList{T}"/>.
        /// </summary>
        public bool IsReadOnlyList
        {
            get
            {
                if (!_isReadOnlyList.HasValue)
                    _isReadOnlyList = Type.IsConstructionOf(typeof(IReadOnlyList<>));

                return _isReadOnlyList.Value;
            }
        }

        private bool? _isEnumerable;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="IEnumerable"/>.
        /// </summary>
        public bool IsEnumerable
        {
            get
            {
                if (!_isEnumerable.HasValue)
                    _isEnumerable = typeof(IEnumerable).IsAssignableFrom(Type);

                return _isEnumerable.Value;
            }
        }

        private bool? _isGenericEnumerable;
        /// <summary>
        /// Gets a value indicating whether the type is an <see cref="IEnumerable{T}"/>.
        /// </summary>
        public bool IsGenericEnumerable
        {
            get
            {
                if (!_isGenericEnumerable.HasValue)
                    _isGenericEnumerable = Type.IsConstructionOf(typeof(IEnumerable<>));

                return _isGenericEnumerable.Value;
            }
        }

        private bool? _isGenericEnumerableType;
        /// <summary>
        /// Gets a value indicating whether the type is of type <see cref="IEnumerable{T}"/>.
        /// </summary>
        public bool IsGenericEnumerableType
        {
            get
            {
                if (!_isGenericEnumerableType.HasValue)
                    _isGenericEnumerableType = Type.IsGenericType && Type.GetGenericTypeDefinition() == typeof(IEnumerable<>);

                return _isGenericEnumerableType.Value;
            }
        }

        private bool? _isNullable;
        /// <summary>
        /// Gets a value indicating whether the type is a <see cref="Nullable"/>.
        /// </summary>
        public bool IsNullable
        {
            get
            {
                if (!_isNullable.HasValue)
                    _isNullable = Type.IsGenericType && Type.GetGenericTypeDefinition() == typeof(Nullable<>);

                return _isNullable.Value;
            }
        }

        private bool? _isParsable;
        private MethodInfo _parseMethod;
        /// <summary>
        /// Gets a value indicating whether the type has a static Parse method.
        /// This could be either <code>public static &lt;Type&gt; Parse(string)</code>, or
        /// <code>public static &lt;Type&gt; Parse(string, IFormatProvider)</code>
        /// </summary>
        public bool IsParsable
        {
            get
            {
                if (!_isParsable.HasValue)
                {
                    // The overload taking an IFormatProvider is preferred when both exist. Callers
                    // must check which signature ParseMethod has before invoking it.
                    _parseMethod = Type.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(string), typeof(IFormatProvider) }, null);
                    if (_parseMethod == null)
                        _parseMethod = Type.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(string) }, null);

                    _isParsable = _parseMethod != null;
                }

                return _isParsable.Value;
            }
        }

        /// <summary>
        /// Gets a <see cref="MethodInfo"/> instance to a static <code>Parse</code> method 
        /// on the runtime type.
        /// </summary>
        public MethodInfo ParseMethod
        {
            get
            {
                if(IsParsable)
                    return _parseMethod;

                return null;
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return Type.ToString();
        }

        private Type _itemType;
        /// <summary>
        /// If the <see cref="Type"/> represent a generic collection (of an <see cref="IEnumerable{T}"/>), 
        /// gets the item type: T.
        /// </summary>
        /// <returns>Returns the generic collection item type.</returns>
        public Type GetItemType()
        {
            // A type that is not enumerable leaves the cache null, so the lookup is repeated on
            // every call and null is returned.
            if (_itemType == null)
            {
                if(Type.IsArray)
                    _itemType = Type.GetElementType();
                else if(IsGenericEnumerable)
                    _itemType = Type.GetGenericArguments(typeof(IEnumerable<>)).First();
                else if (IsEnumerable)
                    _itemType = typeof(object);
            }
            return _itemType;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is TypeContext context)
                return Type.Equals(context.Type);

            return false;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return Type.GetHashCode();
        }

        /// <summary>
        /// Determines whether the type is constructed from a generic type.
        /// <example>
        /// typeof(IEnumerable{int}).IsConstructionOf(typeof(IEnumerable{})) is true.</example>
        /// </summary>
        /// <param name="type">The generic type to check against, e.g., IEnumerator{}, IEnumerable{}</param>
        /// <returns>Returns true if this type is constructure from the specified generic type, otherwise false.</returns>
        public bool IsConstructionOf(Type type)
        {
            // Nullable<T> is looked through, so int? is judged by int.
            Type targetType = IsNullable ? Type.GetGenericArguments().First() : Type;
            if (!targetType.IsGenericType)
                return type == Type;

            return targetType.IsConstructionOf(type);
        }

        /// <summary>
        /// Creates an instance of the type represented by this context.
        /// </summary>
        public object CreateInstance()
        {
            return CreateInstance(null, null, null);
        }

        object CreateInstance(TypeContext sourceContext, object sourceInstance, object selfInstance, object[] constructorArgs = null)
        {
            if (Type.IsInterface)
            {
                if (IsGenericDictionary)
                    return Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(Type.GetGenericArguments(typeof(IDictionary<,>))));
                else if (IsDictionary)
                    return Activator.CreateInstance(typeof(Dictionary<object, object>));
                else if (IsEnumerable)
                    return Activator.CreateInstance(typeof(List<>).MakeGenericType(GetItemType()));
                else if (CanCreateInstanceFrom(sourceInstance))
                    return Activator.CreateInstance(sourceInstance.GetType());
                else
                    throw new NotSupportedException($"Cannot create instance of type {Type}.");
            }

            if (HasDefaultConstructor)
                return Activator.CreateInstance(Type);

            // Without a default constructor, arguments are taken from the source by matching
            // names. The chosen constructor is recorded per source type as a side effect of
            // building the constructor maps, so it is read only after GetConstructorArgs has run.
            object[] args = GetConstructorArgs(sourceContext, sourceInstance, selfInstance, constructorArgs);
            ConstructorInfo constructor;
            lock (_constructorMaps)
                _constructors.TryGetValue(sourceContext.Type, out constructor);

            if (constructor != null)
                return constructor.Invoke(args);

            return Activator.CreateInstance(Type, args);
        }

        bool CanCreateInstanceFrom(object instance)
        {
            if (instance == null)
                return false;

            TypeContext instanceContext = GetContext(instance.GetType());

            return Type.IsAssignableFrom(instanceContext.Type) && instanceContext.HasDefaultConstructor;
        }

        ConstructorMap[] GetConstructorMaps(TypeContext sourceContext)
        {
            // Maps are cached per source type on the destination context, and the lock is taken on
            // that cache.
            lock (_constructorMaps)
            {
                if (!_constructorMaps.TryGetValue(sourceContext.Type, out ConstructorMap[] maps))
                {
                    IEnumerable<MemberInfo> sourceMembers = sourceContext.GetMembers();
                    List<Tuple<Type,string,MemberInfo>> constructorParameters = null;
                    ConstructorInfo selected = null;

                    // Find the constructor with the fewest parameters that cannot be 
                    // assigned from the source members.
                    foreach(ConstructorInfo constructor in Type.GetConstructors(BindingFlags.Public | BindingFlags.Instance))
                    {
                        List<Tuple<Type, string, MemberInfo>> cps = new List<Tuple<Type, string, MemberInfo>>();
                        ParameterInfo[] ps = constructor.GetParameters();
                        for (int p = 0; p < ps.Length; p++)
                        {
                            ParameterInfo param = ps[p];
                            // A parameter is satisfied by a source member of the same name,
                            // ignoring case, whose type the parameter accepts. A null Item3 marks
                            // a parameter with no matching source member.
                            cps.Add(new Tuple<Type,string,MemberInfo>(param.ParameterType, param.Name.ToLower(), sourceMembers.FirstOrDefault(e => param.Name.Equals(e.Name, StringComparison.InvariantCultureIgnoreCase) && param.ParameterType.IsAssignableFrom(e.GetValueType()))));
                        }

                        // Keeps the first constructor with strictly fewer unmatched parameters. On
                        // a tie the earlier constructor in reflection order is kept.
                        if(constructorParameters != null &&
                            cps.Count(p => p.Item3 == null) >= constructorParameters.Count(p => p.Item3 == null))
                        {
                            continue;
                        }

                        constructorParameters = cps;
                        selected = constructor;
                    }

                    if(constructorParameters != null)
                    {
                        bool isSelfMap = sourceContext.Type == Type;
                        List<ConstructorMap> localMaps = new List<ConstructorMap>();
                        
                        // member being copied; find the members of this type by name that can be assigned
                        ConstructorMap[] selfMaps = (sourceContext.Type != Type && constructorParameters.Any(p => p.Item3 == null)) ? GetConstructorMaps(this) : new ConstructorMap[0];
                       
                        foreach (Tuple<Type,string,MemberInfo> p in constructorParameters)
                        {
                            if(p.Item3 != null)
                            {
                                localMaps.Add(new ConstructorMap()
                                {
                                    SourceMember = p.Item3,
                                    SourceContext = GetContext(p.Item3.GetValueType()),
                                    DestinationContext = GetContext(p.Item1),
                                    Converter = GetConverter(p.Item3.GetValueType(), p.Item1),
                                    IsSelfMap = isSelfMap
                                });
                            }
                            else
                            {
                                // Parameters with neither a source match nor a self match are
                                // dropped. The argument array can then be shorter than the chosen
                                // constructor's parameter list, and the invoke will fail.
                                ConstructorMap selfMap = selfMaps.FirstOrDefault(m => m.SourceMember.Name.ToLower().Equals(p.Item2));

                                if (selfMap != null)
                                    localMaps.Add(selfMap);
                            }
                        }

                        maps = localMaps.ToArray();
                    }
                    else
                    {
                        maps = new ConstructorMap[0];
                    }

                    _constructorMaps.Add(sourceContext.Type, maps);
                    _constructors.Add(sourceContext.Type, selected);
                }
                return maps;
            }
        }

        object[] GetConstructorArgs(TypeContext sourceContext, object sourceInstance, object selfInstance, object[] constructorArgs)
        {
            // When copying a type onto itself, the source doubles as the self instance for
            // self-mapped arguments.
            if (sourceContext.Type == Type)
                selfInstance = sourceInstance;

            return GetConstructorMaps(sourceContext)
                .Select(m => GetConstructorArg(m, sourceInstance, selfInstance, constructorArgs))
                .ToArray();
        }

        object GetConstructorArg(ConstructorMap map, object sourceInstance, object selfInstance, object[] constructorArgs)
        {
            if(map.IsSelfMap)
            {
                if (TryGetValue(map.SourceMember.Name, constructorArgs, out object value))
                    return value;

                if (selfInstance != null)
                    return map.SourceContext.Copy(map.SourceMember.GetValue(selfInstance), map.DestinationContext);
                else
                    return map.DestinationContext.Type.Default();
            }

            if (map.Converter != null)
                return map.Converter.Convert(map.SourceMember.GetValue(sourceInstance), map.DestinationContext.Type);

            return map.SourceContext.Copy(map.SourceMember.GetValue(sourceInstance), map.DestinationContext);
        }

        /// <summary>
        /// constructorArgs is a flat list of name/value pairs, for example ["id", 5, "name", "x"].
        /// Names match ignoring case. An odd length throws when the last name matches, and a
        /// non-string in a name slot throws on the cast.
        /// </summary>
        bool TryGetValue(string name, object[] constructorArgs, out object value)
        {
            if (constructorArgs != null && constructorArgs.Length > 0)
            {
                for (int c = 0; c < constructorArgs.Length; c += 2)
                {
                    if (name.Equals((string)constructorArgs[c], StringComparison.InvariantCultureIgnoreCase))
                    {
                        value = constructorArgs[c + 1];
                        return true;
                    }
                }
            }
            value = null;
            return false;
        }

        PropertyInfo[] _properties;
        PropertyInfo[] _declaredProperties;
        /// <summary>
        /// Gets the type properties.
        /// </summary>
        /// <param name="declaredOnly">Specifies whether to return only declared properties i.e., not inherited from a base type.</param>
        /// <returns>Returns an <see cref="IEnumerable{PropertyInfo}"/> for all the properties on this type.</returns>
        public IEnumerable<PropertyInfo> GetProperties(bool declaredOnly = false)
        {
            if (declaredOnly)
            {
                if (_declaredProperties == null)
                    _declaredProperties = Type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty).Where(p => p.GetIndexParameters().Length == 0).ToArray();
                return _declaredProperties;
            }
            if (_properties == null)
                _properties = Type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty).Where(p => p.GetIndexParameters().Length == 0).ToArray();
            return _properties;
        }

        FieldInfo[] _fields;
        FieldInfo[] _declaredFields;
        /// <summary>
        /// Gets the fields.
        /// </summary>
        /// <param name="declaredOnly">Specifies whether to return only declared fields e.g., not inherited from a base type.</param>
        /// <returns>Returns an <see cref="IEnumerable{FieldInfo}"/> for all the fields on this type.</returns>
        public IEnumerable<FieldInfo> GetFields(bool declaredOnly = false)
        {
            if (declaredOnly)
            {
                if (_declaredFields == null)
                    _declaredFields = Type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.SetField).ToArray();
                return _declaredFields;
            }
            if (_fields == null)
                _fields = Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.SetField).ToArray();
            return _fields;
        }

        /// <summary>
        /// Gets all the members i.e., fields and properties.
        /// </summary>
        /// 
        /// <param name="declaredOnly">Specifies whether to take into consideration only declared and not inherited members.</param>
        /// <returns>Returns an <see cref="IEnumerable{MemberInfo}"/> for all the public members on this type.</returns>
        public IEnumerable<MemberInfo> GetMembers(bool declaredOnly = false)
        {
            return GetProperties(declaredOnly).AsEnumerable<MemberInfo>().Concat(GetFields(declaredOnly));
        }

        /// <summary>
        /// Makes a copy of the specified object source. If the specified type is 
        /// not the same as the original type, then a conversion is made between the types.
        /// </summary>
        /// <param name="source">The object source to copy from.</param>
        /// <param name="destinationType">The destination <see cref="Type"/> to copy to. If not null then the source is converted to this type, otherwise if null no conversion is made.</param>
        /// <param name="destination">The destination instance to copy to. If null then a new object is created or if the instance is shared instance i.e., an array is returned.</param>
        /// <returns>Returns a copy of the specified source object type.</returns>
        /// <exception cref="InvalidOperationException">Thrown when a destination object is specified and the source is not assignable from the destination.</exception>
        public object Copy(object source, Type destinationType = null, object destination = null)
        {
            // The source must be this context's type or derive from it. A null source skips the
            // check.
            if (source != null && !Type.IsAssignableFrom(source.GetType()))
                throw new InvalidOperationException($"{Type} is not assignable from {source.GetType()}.");

            return Copy(source, destinationType == null ? this : GetContext(destinationType), destination);
        }

        public object Copy(object source, TypeContext destinationContext, object destination = null, params object[] constructorArgs)
        {
            // A null source yields the destination type's default, for example 0 for int and null
            // for a class.
            if (source == null)
                return destinationContext.Type.Default();

            // Values that act as immutable are returned as they are, with no copy.
            if (Type == destinationContext.Type && IsTrueValueType)
                return source;

            // Copying an object onto itself is a no-op.
            if (source == destination)
                return source;

            // A registered converter takes priority over every structural copy below, even when
            // source and destination types are equal.
            ITypeConverter converter = GetConverter(Type, destinationContext.Type);
            if(converter != null)
                return converter.Convert(source, destinationContext.Type);

            if (IsExpandoObject && destinationContext.IsExpandoObject)
                return CopyExpandoObject(source, destinationContext, destination);

            if (IsDictionary && destinationContext.IsDictionary)
                return CopyDictionary(source, destinationContext, destination);

            // Any destination sequence type that is not an array or a collection is filled as a
            // list.
            if (IsEnumerable && destinationContext.IsEnumerable)
            {
                if (destinationContext.IsArray)
                    return CopyArray(source, destinationContext, destination);
                else if (destinationContext.IsList)
                    return CopyList(source, destinationContext, destination);
                else if (destinationContext.IsCollection)
                    return CopyCollection(source, destinationContext, destination);
                else
                    return CopyList(source, destinationContext, destination);
            }
            return CopyMembers(source, destinationContext, destination, constructorArgs);
        }

        private object CopyArray(object source, TypeContext destinationContext, object destination)
        {
            Type itemSourceType = GetItemType(), itemDestinationType = destinationContext.GetItemType();

            if (itemDestinationType == null || !itemDestinationType.IsAssignableFrom(itemSourceType))
                throw new InvalidOperationException($"Cannot copy from {Type} to {destinationContext.Type}.");

            IEnumerable enumerable = (IEnumerable)source;
            // The source is enumerated twice, once to count and once to copy, so it must yield the
            // same items both times.
            int sourceCount = enumerable.Cast<object>().Count();
            // A supplied destination array keeps its length. Extra source items are dropped, and
            // unfilled slots keep their old values. A new array uses the source item type, not the
            // destination's.
            IList sourceArray = (destination != null) ? (IList)destination : Array.CreateInstance(itemSourceType, sourceCount);
            // For example, 5 source items into a 3-slot destination copy only the first 3.
            int max = Math.Min(sourceArray.Count, sourceCount);
            TypeContext itemDestinationContext = GetContext(itemDestinationType);
            int index = 0;
            foreach (object item in enumerable)
            {
                if (index >= max)
                    break; // ignore those that won't fit

                // Each item is copied as the source item type even when the destination item type
                // is wider.
                sourceArray[index++] = itemDestinationContext.Copy(item, itemSourceType);
            }
            return sourceArray;
        }

        private object CopyList(object source, TypeContext destinationContext, object destination)
        {
            Type itemSourceType = GetItemType(), itemDestinationType = destinationContext.GetItemType();

            if (itemDestinationType == null || !itemDestinationType.IsAssignableFrom(itemSourceType))
                throw new InvalidOperationException($"Cannot copy from {Type} to {destinationContext.Type}.");

            IList toList = (destination == null) ? (IList)destinationContext.CreateInstance(this, source, null) : (IList)destination;

            // An existing destination list is emptied first, so its previous contents are
            // replaced, not merged.
            toList.Clear();

            foreach (object item in (IEnumerable)source)
                toList.Add(Clone(item));

            return toList;
        }

        private object CopyCollection(object source, TypeContext destinationContext, object destination)
        {
            Type itemSourceType = GetItemType(), itemDestinationType = destinationContext.GetItemType();

            if (itemDestinationType == null || !itemDestinationType.IsAssignableFrom(itemSourceType))
                throw new InvalidOperationException($"Cannot copy from {Type} to {destinationContext.Type}.");

            if (destination == null)
                destination = destinationContext.CreateInstance(this, source, null);

            // Clear and Add are found by name on the concrete destination type. A type without
            // public methods of these names fails here with a null reference.
            destinationContext.Type.GetMethod("Clear").Invoke(destination, null);
            MethodInfo addMethod = destinationContext.Type.GetMethod("Add", new Type[] { destinationContext.GetItemType() });
            foreach (object item in (IEnumerable)source)
                addMethod.Invoke(destination, new object[] { Clone(item) });

            return destination;
        }

        private object CopyDictionary(object source, TypeContext destinationContext, object destination)
        {
            // The check runs on types, not contents: the destination type must be assignable from
            // the source type. A copy between two unrelated dictionary types is therefore refused
            // even when their keys and values would fit.
            if (!destinationContext.Type.IsAssignableFrom(Type))
                throw new InvalidOperationException($"Cannot copy from {Type} to {destinationContext.Type}.");

            IDictionary toDictionary = (destination == null) ? (IDictionary)destinationContext.CreateInstance(this, source, null) : (IDictionary)destination;
            IDictionary fromDictionary = (IDictionary)source;

            toDictionary.Clear();

            // Keys are cloned too. Two keys whose clones become equal make Add throw.
            foreach (DictionaryEntry de in fromDictionary)
                toDictionary.Add(Clone(de.Key), Clone(de.Value));

            return toDictionary;
        }

        private object CopyExpandoObject(object source, TypeContext destinationContext, object destination)
        {
            IDictionary<string, object> toDictionary = ((destination ?? new System.Dynamic.ExpandoObject()) as IDictionary<string, object>),
                fromDictionary = source as IDictionary<string, object>;

            // Keys are overwritten, not cleared, so a supplied destination keeps any keys the
            // source lacks.
            foreach (KeyValuePair<string, object> kv in fromDictionary)
                toDictionary[kv.Key] = Clone(kv.Value);

            return toDictionary;
        }
        
        object CopyMembers(object source, TypeContext destinationContext, object destination, object[] constructorArgs)
        {
            // Members the destination can neither set nor fill in place are skipped entirely.
            List<MemberMap> sourceMemberMaps = GetMembersMaps(destinationContext).Where(m => m.IsWriteable).ToList();
            
            // Fails when nothing can be mapped and no named constructor arguments were given. The
            // exception is the case where the destination has no default constructor but a
            // constructor can still be fed from the source.
            if (sourceMemberMaps.Count == 0 && (constructorArgs == null || constructorArgs.Length == 0))
            {
                if (destinationContext.HasDefaultConstructor || destinationContext.GetConstructorMaps(this).Length == 0)
                    throw new InvalidOperationException($"Could not find a matching member between {Type} and {destinationContext.Type}.");
            }
           
            // A new instance is also created when a destination was supplied but nothing can be
            // set on it and it needs constructor arguments.
            if (destination == null || (sourceMemberMaps.Count == 0 && !destinationContext.HasDefaultConstructor))
                destination = destinationContext.CreateInstance(this, source, destination, constructorArgs);

            foreach (MemberMap map in sourceMemberMaps)
            {
                // A read-only or init-only member whose type is a class with a default constructor
                // is filled in place. If either side's value is null, it is left untouched.
                if (!map.CanSet)
                {
                    object sourceValue = map.SourceMember.GetValue(source);
                    object destinationValue = map.DestinationMember.GetValue(destination);

                    if (sourceValue != null && destinationValue != null)
                        map.SourceContext.Copy(sourceValue, map.DestinationContext, destination: destinationValue);
                }
                else if (map.Converter != null)
                {
                    // Converted values bypass the deep copy, so the converter alone decides
                    // whether the result is shared.
                    map.DestinationMember.SetValue(destination, map.Converter.Convert(map.SourceMember.GetValue(source), map.DestinationMember.GetValueType()));
                }
                else
                {
                    // Copied under the source member's own type. CheckMemberMapType has already
                    // ensured that the destination member accepts that type.
                    map.DestinationMember.SetValue(destination, map.SourceContext.Copy(map.SourceMember.GetValue(source), destination: null));
                }
            }
            return destination;
        }

        MemberMap[] GetMembersMaps(TypeContext destinationContext)
        {
            lock (_membersMaps)
            {
                if (!_membersMaps.TryGetValue(destinationContext.Type, out MemberMap[] maps))
                {
                    List<MemberMap> localMaps = new List<MemberMap>();
                    IEnumerable<MemberInfo> sourceMembers = GetMembers();
                    foreach (MemberInfo destinationMember in destinationContext.GetMembers())
                    {
                        // Names match ignoring case. When several source members differ only in
                        // case, the first one found is used.
                        MemberInfo sourceMember = sourceMembers.FirstOrDefault(m => m.Name.Equals(destinationMember.Name, StringComparison.InvariantCultureIgnoreCase));
                        if (sourceMember == null)
                            continue;

                        MemberMap map = new MemberMap();
                        map.SourceMember = sourceMember;
                        map.DestinationMember = destinationMember;
                        map.SourceContext = GetContext(sourceMember.GetValueType());
                        map.DestinationContext = GetContext(destinationMember.GetValueType());
                        map.IsWriteable = true;

                        if (destinationMember.MemberType == MemberTypes.Field)
                        {
                            FieldInfo destinationField = (FieldInfo)destinationMember;
                            if (!destinationField.IsInitOnly)
                            {
                                map.CanSet = true;
                                map.Converter = GetConverter(map.SourceContext.Type, destinationField.FieldType);
                                if (map.Converter == null)
                                    CheckMemberMapType(map);
                            }
                            else if(IsWriteable(destinationField.FieldType))
                            {
                                CheckMemberMapType(map);
                            }
                            else
                            {
                                map.IsWriteable = false;
                            }
                        }
                        else
                        {
                            PropertyInfo destinationProperty = (PropertyInfo)destinationMember;
                            if (destinationProperty.CanSet())
                            {
                                map.CanSet = true;
                                map.Converter = GetConverter(map.SourceContext.Type, destinationProperty.PropertyType);
                                if (map.Converter == null)
                                    CheckMemberMapType(map);
                            }
                            else if(IsWriteable(destinationProperty.PropertyType))
                            {
                                CheckMemberMapType(map);
                            }
                            else
                            {
                                map.IsWriteable = false;
                            }
                        }

                        localMaps.Add(map);
                    }
                    maps = localMaps.ToArray();
                    _membersMaps.Add(destinationContext.Type, maps);
                }
                return maps;
            }
        }

        /// <summary>
        /// True only for class types, other than strings, arrays and bare IEnumerable, that have a
        /// default constructor. They must either be an ICollection&lt;&gt; or not be an
        /// IEnumerable&lt;&gt; at all. Only such types can be filled in place when their member
        /// cannot be assigned.
        /// </summary>
        static bool IsWriteable(Type type)
        {
            if (!type.IsValueType && 
                !type.IsArray && 
                type != typeof(string) && 
                type != typeof(IEnumerable) && 
                (type.IsConstructionOf(typeof(ICollection<>)) || 
                !type.IsConstructionOf(typeof(IEnumerable<>))))
            {
                return type.HasDefaultConstructor();
            }
            return false;
        }

        static void CheckMemberMapType(MemberMap memberMap)
        {
            // this becomes problematic when mappings between classes, e.g., source IEnumerable<T> to destination List<T>.
            if (!memberMap.DestinationContext.Type.IsAssignableFrom(memberMap.SourceContext.Type))
                throw new InvalidOperationException($"Mismatch member type for {memberMap.SourceContext}.{memberMap.SourceMember.Name} and {memberMap.DestinationContext}.{memberMap.DestinationMember.Name}.");
        }
    }
}
