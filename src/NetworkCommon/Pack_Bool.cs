/*
 * Packet carrying a single bool, serialized as JSON by StaticUtil.Pack.
 */
namespace NetworkCommon
{
    public class Pack_Bool : Packable
    {
        public bool value;
    }
}
