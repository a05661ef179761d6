using System;
using Nettention.Proud;

namespace NetworkCommon
{
    /// <summary>
    /// Marks a method that handles the packet of the given id. Handlers of one id run in sequence
    /// order (First before Third) across every registered listener.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ProtocolMethodAttribute : Attribute
    {
        public readonly RmiID id;
        public readonly eMethodSequence sequence;

        public ProtocolMethodAttribute(RmiID id, eMethodSequence sequence)
        {
            this.id = id;
            this.sequence = sequence;
        }
    }
}
