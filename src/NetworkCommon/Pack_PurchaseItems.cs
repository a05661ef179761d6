namespace NetworkCommon
{
    /// <summary>
    /// The result of buying a store row.
    /// </summary>
    public class Pack_PurchaseItems : Packable
    {
        public ErrCode errCode;
        public int shopID;
    }
}
