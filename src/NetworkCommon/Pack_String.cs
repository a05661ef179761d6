/*
 * Packet carrying a single string, serialized as JSON by StaticUtil.Pack.
 */
namespace NetworkCommon
{
    public class Pack_String : Packable
    {
        public string value;
    }
}
