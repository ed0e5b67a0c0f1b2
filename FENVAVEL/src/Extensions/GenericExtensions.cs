using FENVAVEL.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Extensions
{
  /// <summary>
  /// Provides extensions that insure general consistency with any object type.
  /// </summary>
  public static class GenericExtensions
  {
    /// <summary>
    /// Determines whether the provided <paramref name="thisObject"/> and <paramref name="otherObject"/>
    /// are memberwise equal. Uses <see cref="Comparer.Default"/> to perform comparisons against proper types.
    /// </summary>
    public static bool MemberwiseEquals(this object thisObject, object otherObject) => TypeContext.MemberwiseEquals(thisObject, otherObject);

    /// <summary>
    /// Provides means to memberwise copy any object.
    /// </summary>
    public static T RecursiveMemberwiseClone<T>(this T thisObject, params object[] constructorArgs)
    {
      // A null source copies to null rather than throwing, unlike CopyFrom and CopyAs.
      if (thisObject is null)
        return thisObject;

      TypeContext type = TypeContext.GetContext(thisObject.GetType());

      // Source and target contexts are the same, so the copy keeps the runtime type, even when T
      // is a base type.
      return (T)type.Copy(thisObject, type, null, constructorArgs);
    }

    /// <summary>
    /// Allows setting an instance of <typeparamref name="T"/>'s public and private properties and/or fields to be
    /// equal to another objects like named/matched properties and fields. This is useful to allow you to move
    /// objects down the classification chain while setting the property/field values for your children.
    /// </summary>
    /// <param name="thisObject">Target object.</param>
    /// <param name="otherObject">Source object containing properties and/or fields to copy from.</param>
    /// <returns>The modified <typeparamref name="T"/> <paramref name="thisObject"/> after copying from <paramref name="otherObject"/> properties/values.</returns>
    public static T CopyFrom<T>(this T thisObject, object otherObject)
    {
      if (thisObject is null)
        throw new ArgumentNullException(nameof(thisObject));

      if (otherObject is null)
        throw new ArgumentNullException(nameof(otherObject));

      // The target is filled in place and returned, so the caller's instance is changed and no new
      // object is made.
      return (T)TypeContext.GetContext(otherObject.GetType()).Copy(otherObject, thisObject.GetType(), thisObject);
    }

    /// <summary>
    /// Creates a new instance of <typeparamref name="T"/> from provided <paramref name="thisObject"/> with
    /// its public and private properties and/or fields copied from <paramref name="thisObject"/>.
    /// This is useful to allow you to down cast objects down the classification chain.
    /// </summary>
    /// <param name="thisObject">Source object containing properties and/or fields to copy from.</param>
    /// <param name="constructorArgs">Arguments to pass to object's constructor.</param>
    /// <returns>New instance of <typeparamref name="T"/> with its public and private properties and/or fields copied from <paramref name="thisObject"/>.</returns>
    public static T CopyAs<T>(this object thisObject, params object[] constructorArgs)
    {
      if (thisObject is null)
        throw new ArgumentNullException(nameof(thisObject));

      // Members are copied from the source's runtime type into a new T, so the two types only need
      // members that match.
      return (T)TypeContext.GetContext(thisObject.GetType()).Copy(thisObject, TypeContext.GetContext(typeof(T)), null, constructorArgs);
    }

    /// <summary>
    /// Creates a memberwise to string function for the provided <paramref name="instance"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This extension method is useful for assigning a <see cref="ToStringFunction"/> to an existing
    /// instance. If you are creating a new instance you may want to use the <see cref="ToStringFunction"/>
    /// constructor passing in <see cref="TypeExtensions.MemberwiseToString(object)"/> directly as it will
    /// perform faster.
    /// </para>
    /// <example>
    /// <code>
    /// someInstance.ToStringFunction = someInstance.MemberwiseToStringFunction();
    /// </code>
    /// </example>
    /// <example>
    /// <code>
    /// var someInstance = new SomeNewInstance { ToStringFunction = new ToStringFunction(() => MemberwiseToString(this)) };
    /// </code>
    /// </example>
    /// </remarks>
    public static ToStringFunction MemberwiseToStringFunction(this object instance)
    {
      // The lambda captures the instance, so the text is built each time it is called and shows
      // the current field values.
      return new ToStringFunction(() => instance.MemberwiseToString());
    }

    // <summary>
    // Determines if <paramref name="obj1"/> and <paramref name="obj2"/> intersect, i.e.,
    // the same reference shared independently between then.
    // </summary>
    // <param name="obj1">First object.</param>
    // <param name="obj2">Second object.</param>
    // <param name="referencedObject">The found reference.</param>
    // <returns>True if reference is found; otherwise false.</returns>
    // <remarks><paramref name="obj1"/> and <paramref name="obj2"/> may be arrays or dictionaries.</remarks>
    public static bool ContainsReference(this object obj1, object obj2, out object referencedObject)
    {
      // A null on either side can share nothing, so the result is false rather than an exception.
      if (obj1 is null || obj2 is null)
      {
        referencedObject = null;
        return false;
      }

      // Compares references, not values, because both parameters are typed as object.
      if (obj1 == obj2)
      {
        referencedObject = obj1;
        return true;
      }

      // One member cache is shared by both walks, so each type's members are gathered only once.
      var typeMembers = new Dictionary<Type, List<MemberInfo>>();
      var objects1 = new Dictionary<Type, List<object>>();
      var objects2 = new Dictionary<Type, List<object>>();

      FindReferenceObjects(obj1, typeMembers, objects1);
      FindReferenceObjects(obj2, typeMembers, objects2);

      // Returns the first shared instance found, in dictionary order; which one comes back is not
      // defined when there are several.
      foreach (KeyValuePair<Type, List<object>> objKeyValue1 in objects1)
      {
        if (!objects2.TryGetValue(objKeyValue1.Key, out List<object> objects))
          continue;

        foreach (object obj in objKeyValue1.Value)
        {
          foreach (object innerObj in objects)
          {
            // Reference identity; equal but distinct instances do not count as shared.
            if (obj != innerObj)
              continue;

            referencedObject = obj;
            return true;
          }
        }
      }

      referencedObject = null;
      return false;
    }

    /// <summary>
    /// An object already recorded for its type is not walked again, so a cycle in the object graph
    /// ends the recursion.
    /// </summary>
    static void FindReferenceObjects(object obj, Dictionary<Type, List<MemberInfo>> typeMembers, Dictionary<Type, List<object>> typeObjects)
    {
      if (obj is null)
        return;

      TypeContext type = TypeContext.GetContext(obj.GetType());

      if (!IsModifiableType(type, typeMembers))
        return;

      if (!typeObjects.TryGetValue(type.Type, out List<object> objects))
      {
        objects = new List<object>();
        typeObjects[type.Type] = objects;
      }

      if (objects.Any(o => ReferenceEquals(o, obj)))
        return;

      // Objects are grouped by exact runtime type, so only lists of the same type are compared
      // later.
      objects.Add(obj);

      if (type.IsDictionary)
      {
        // Only dictionary values are searched; keys are ignored. The dynamic access to Value needs
        // Microsoft.CSharp at run time.
        foreach (dynamic item in (IEnumerable)obj)
          FindReferenceObjects(item.Value, typeMembers, typeObjects);

        return;
      }

      if (type.IsEnumerable)
      {
        foreach (object item in (IEnumerable)obj)
          FindReferenceObjects(item, typeMembers, typeObjects);

        return;
      }

      // A missing or empty member list means nothing inside this object can hold a reference worth
      // following.
      if (!typeMembers.TryGetValue(type.Type, out List<MemberInfo> members) || members.Count <= 0)
        return;

      foreach (MemberInfo member in members)
      {
        try
        {
          // A getter that throws, or an indexed property, skips only that member; the search goes
          // on with the rest.
          FindReferenceObjects(member.MemberType == MemberTypes.Field ? ((FieldInfo)member).GetValue(obj) : ((PropertyInfo)member).GetValue(obj), typeMembers, typeObjects);
        }
        catch
        {
          // Ignore issues with getting property and/or field values
        }
      }
    }

    static bool IsModifiableType(TypeContext type, Dictionary<Type, List<MemberInfo>> typeMembers)
    {
      // Value types and these immutable framework types are skipped, so a shared instance of one
      // of them never counts as a shared reference.
      if (type.IsTrueValueType || type.Type == typeof(Uri) || type.Type == typeof(System.Net.IPAddress) || type.Type == typeof(System.Net.NetworkInformation.PhysicalAddress))
        return false;

      // Collections are always searched, even when their element type has no members, because
      // their items are visited one by one.
      if (type.IsEnumerable)
        return true;

      if (typeMembers.TryGetValue(type.Type, out List<MemberInfo> members))
        return members is null || members.Count > 0;

      // A null entry marks the type as in progress; a type that reaches itself through its members
      // counts as modifiable at that point instead of recursing again.
      typeMembers[type.Type] = null;
      List<MemberInfo> typeMembersList = type.GetMembers().Where(m => IsModifiableType(TypeContext.GetContext(m.GetValueType()), typeMembers)).ToList();

      typeMembers[type.Type] = typeMembersList;

      // Returns true even when the member list is empty, so the object itself is still recorded
      // and can be matched by identity.
      return true;
    }
  }
}
