using System;
using System.Reflection;

namespace LorlaRio.Tests
{
    /// <summary>
    /// Reaches the program's private controls and handlers, as a user's clicks would, searching base classes too.
    /// </summary>
    public static class Private
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, Members);
                if (method != null) { method.Invoke(owner, args); return; }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>Runs a click handler (sender null, empty event arguments).</summary>
        public static void Click(object owner, string handler)
        {
            Call(owner, handler, null, EventArgs.Empty);
        }
    }
}
