namespace hIgO
{
    /// <summary>
    /// Monitors sort by their id (the device order, the monitor list's default sort), then by
    /// device name.
    /// </summary>
    public partial class fIgK : System.IComparable<fIgK>
    {
        public int CompareTo(fIgK other)
        {
            if (other == null) return 1;
            int byId = YIg3().CompareTo(other.YIg3());
            return byId != 0 ? byId : string.CompareOrdinal(wIgZ(), other.wIgZ());
        }

        /// <summary>The refresh rate the monitor runs at; 0/0 until the enumeration sets it.</summary>
        internal GIHB.FIHs refreshRate;

        /// <summary>The nominal refresh rate, the one the mode is named by (60 for 59.94).</summary>
        internal GIHB.FIHs refreshRateNominal;

        /// <summary>Sets the refresh rate the monitor runs at.</summary>
        public void CIFS(GIHB.FIHs rate)
        {
            refreshRate = rate;
        }

        /// <summary>Sets the nominal refresh rate.</summary>
        public void RIFv(GIHB.FIHs rate)
        {
            refreshRateNominal = rate;
        }

        /// <summary>The id the splits of this monitor are numbered from: the monitor's own id.</summary>
        public uint yIgk()
        {
            return monitorId;
        }

        /// <summary>
        /// Gives a split its own id from the id of the monitor it splits and its number (from 1):
        /// monitor 2's second split is 202. Windows docked to one split are told apart by it.
        /// </summary>
        public void VIg7(uint parentId, uint splitNumber)
        {
            monitorId = parentId * 100u + splitNumber;
        }
    }
}
