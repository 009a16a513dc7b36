using System;
using System.Reflection;

namespace SmileBook.Tests
{
    /// <summary>Reaches the program's private fields and handlers, the way its own events reach them.</summary>
    internal static class Reflect
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The member, declared by the owner's class or one it derives from (a test's subclass of a control).</summary>
        private static T Find<T>(object owner, Func<Type, T> member) where T : class
        {
            Type type = owner.GetType();
            while (member(type) == null)
                type = type.BaseType;
            return member(type);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)Find(owner, t => t.GetField(name, Any)).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            Find(owner, t => t.GetField(name, Any)).SetValue(owner, value);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return Find(owner, t => t.GetMethod(method, Any)).Invoke(owner, args);
        }
    }
}
