/*
 * For one target object, the constructor uses reflection once to build a table from packet id to
 * the target's marked methods. Invoke turns a message into the method's argument and calls it.
 * GetHandlers hands back the list for an id. Each list keeps the order the type walk found the
 * methods in, and only stores each handler's sequence.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Nettention.Proud;

namespace NetworkCommon
{
    /// <summary>
    /// Collects a target's packet handlers: its methods, private ones and those of its base types
    /// included, marked with ProtocolMethodAttribute.
    /// </summary>
    public class MessageListener
    {
        public class Handler
        {
            public object target;
            public MethodInfo method;
            public eMethodSequence sequence;

            /// <summary>
            /// Calls the handler with the packet read from the message, or with nothing when it
            /// takes no packet.
            /// </summary>
            public void Invoke(Message message)
            {
                ParameterInfo[] parameters = method.GetParameters();
                // A handler with no parameters is called with null args. Otherwise the message is
                // unpacked to the first parameter's type, and an empty body yields a new default
                // instance through StaticUtil.Unpack.
                object[] args = parameters.Length == 0 ? null : new object[] { StaticUtil.Unpack(message, parameters[0].ParameterType) };
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    // The handler's own exception is rethrown with its original stack trace
                    // instead of the reflection wrapper, so callers see the real exception type.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        readonly Dictionary<RmiID, List<Handler>> m_handlers = new Dictionary<RmiID, List<Handler>>();

        public object Target { get; private set; }

        public MessageListener(object target)
        {
            Target = target;
            // DeclaredOnly plus the BaseType walk visits each type's own methods once. This
            // catches private handlers on base types, which GetMethods on the derived type would
            // not return.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    foreach (ProtocolMethodAttribute attr in m.GetCustomAttributes<ProtocolMethodAttribute>())
                    {
                        List<Handler> list;
                        if (!m_handlers.TryGetValue(attr.id, out list))
                            m_handlers[attr.id] = list = new List<Handler>();
                        // Every handler keeps the same target, the object passed to the
                        // constructor, even when the method is declared on a base type.
                        list.Add(new Handler { target = target, method = m, sequence = attr.sequence });
                    }
                }
            }
        }

        public IEnumerable<Handler> GetHandlers(RmiID id)
        {
            List<Handler> list;
            // An unknown id gets a fresh empty list, so callers can enumerate without a null
            // check.
            return m_handlers.TryGetValue(id, out list) ? list : new List<Handler>();
        }
    }
}
