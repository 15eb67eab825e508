/*
 * Value type pairing a counter id and name with one counter value read from a counter file row.
 */
namespace WAngler
{
    public struct stCounterFactor
    {
        public string sId;
        public string sName;
        public double dFactor;

        public stCounterFactor(string sEntId, string sEntName, double dEntFactor)
        {
            sId = sEntId;
            sName = sEntName;
            dFactor = dEntFactor;
        }
    }
}
