/*
 * Keeps a static registry of every instance in construction order, because each constructor chain
 * ends in the parameterless constructor, which appends to it. The Find methods scan that registry
 * with Type.IsAssignableFrom, so a query for a base type also matches subclasses. The Instantiate
 * overloads build new objects from an original.
 */
using System;
using System.Collections.Generic;

namespace V
{
	public class Object
	{
		static List<Object> objects = new List<Object>();

		public string name { get; set; }

		public Object()
		{
			objects.Add(this);
		}
		public Object(string name) : this()
		{
			this.name = name;
		}
		public Object(Object original) : this(original.name) { }
		~Object()
		{
			objects.Remove(this);
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> objs = new List<Object>();
			foreach (Object obj in objects)
			{
				if (type.IsAssignableFrom(obj.GetType()))
				{
					objs.Add(obj);
				}
			}
			return objs.ToArray();
		}
		public static Object Instantiate(Object original) => new Object(original);
		/// <summary>
		/// Copies source into a new GameObject parented under parentObject, then recurses over
		/// source's child transforms so the whole hierarchy is cloned beneath the copy.
		/// </summary>
		public static GameObject Instantiate(GameObject source, GameObject parentObject)
		{
			GameObject item = new GameObject(source);
			item.transform.SetParent(parentObject.transform);
			foreach (Transform transform in source.transform)
			{
				Object.Instantiate(transform.gameObject, item);
			}
			return item;
		}
		public static T Instantiate<T>(T original) where T : Object
			=> Activator.CreateInstance(original.GetType()) as T;

		/// <summary>
		/// Returns the earliest-registered match, or null if none matches.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object obj in objects)
			{
				if (type.IsAssignableFrom(obj.GetType()))
				{
					return obj;
				}
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> objs = new List<T>();
			foreach (Object obj in objects)
			{
				if (typeof(T).IsAssignableFrom(obj.GetType()))
				{
					objs.Add((T)obj);
				}
			}
			return objs.ToArray();
		}
	}
}
