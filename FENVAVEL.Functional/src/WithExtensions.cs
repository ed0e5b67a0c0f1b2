/*
 * Makes a changed copy of an object by reflection. The lambda must name a property, and the copy
 * is built through the type's single public constructor, matching each parameter to a property by
 * case-insensitive name. The chosen property gets makeValueFromExisting applied to its old value;
 * other writable non-indexer properties outside the constructor are copied through their setters.
 * A missing match, more than one constructor, or a name that is never set each raise an exception.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace FENVAVEL.Functional
{
	public static class WithExtensions
	{
		/// <summary>
		/// Keyed by type; the stored function builds the copier when called, so every With call
		/// repeats the constructor lookup and property matching.
		/// </summary>
		private static readonly ConcurrentDictionary<Type, Func<Func<object, string, Func<object, object>, object>>> Cache = new ConcurrentDictionary<Type, Func<Func<object, string, Func<object, object>, object>>>();

		public static TItem With<TItem, TValue>(this TItem item, Expression<Func<TItem, TValue>> property, TValue value)
		{
			return item.With(property, (_) => value);
		}

		public static TItem With<TItem, TValue>(this TItem item, Expression<Func<TItem, TValue>> property, Func<TValue, TValue> makeValueFromExisting)
		{
			var type = typeof(TItem);

			var changeImplementationFiller = Cache.GetOrAdd(type, () =>
			{
				var constructor = type
					.GetConstructors(BindingFlags.Instance | BindingFlags.Public)
					.IfTrueThenThrow(
						(ans) => ans.Length != 1,
						(_) => new ArgumentException("Can currently only update classes that have a single public constructor"))
					.First();

				var properties = type.GetProperties();

				// Example: a parameter named id matches a property Id, and parameter order fixes
				// the order of values passed to Invoke.
				var propertyToConstructor = constructor
					.GetParameters()
					.Select(param => param.Name.ToLower())
					.Select(name => properties
						.FirstOrDefault(p => p.Name.ToLower() == name)
						.IfNullThenThrow(() => new Exception($"Unable to find property matching constructor parameter '{name}'")))
					.ToArray();

				return (obj, name, val) =>
				{
					var parameters = new object[propertyToConstructor.Length];
					var changed = false;

					for (var i = 0; i < parameters.Length; i++)
					{
						var p = propertyToConstructor[i];
						if (p.Name == name)
						{
							parameters[i] = val(p.GetValue(obj, null));
							changed = true;
						}
						else
							parameters[i] = p.GetValue(obj, null);
					}

					var result = constructor.Invoke(parameters);

					// Writable properties that are not constructor parameters are copied (or
					// changed) through their setters.
					foreach (var p in properties.Except(propertyToConstructor))
					{
						if (!p.CanWrite || p.GetIndexParameters().Length != 0)
							continue;
						if (p.Name == name)
						{
							p.SetValue(result, val(p.GetValue(obj, null)), null);
							changed = true;
						}
						else
							p.SetValue(result, p.GetValue(obj, null), null);
					}

					if (!changed)
						throw new ArgumentException($"Unable to set property '{name}' on the copy");

					return result;
				};
			});

			// Only a direct member access such as x => x.Name is accepted; a conversion or method
			// call makes Body something other than a MemberExpression.
			var propName = (property.Body as MemberExpression)
				.IfNullThenThrow(() => new Exception("Must provide a lambda that represents a property."))
				.Pipe(b => b.Member as PropertyInfo)
				.IfNullThenThrow(() => new Exception("Must provide a lambda that represents a property."))
				.Name;

			return (TItem)changeImplementationFiller()
				(item, propName, val => makeValueFromExisting((TValue)val));

		}
	}
}
