namespace OpenProtocol
{
    /// <summary>
    /// Carries no data fields; only the header with number 9999 and revision 1 is sent.
    /// </summary>
    public class MID9999_KeepAlive_Rev1 : OpMessage
    {
        //Follow protocol to keep alive
        public MID9999_KeepAlive_Rev1() : base(9999, 1)
        {
        }
    }
}
