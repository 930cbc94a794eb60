namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The refresh rate the monitor runs at; 0/0 until the enumeration sets it.</summary>
        internal GIHB.FIHs refreshRate;

        /// <summary>The refresh rate the monitor had when it was enumerated.</summary>
        internal GIHB.FIHs refreshRateOriginal;

        /// <summary>Sets the refresh rate the monitor runs at.</summary>
        public void CIFS(GIHB.FIHs rate)
        {
            refreshRate = rate;
        }

        /// <summary>Sets the refresh rate the monitor had when it was enumerated.</summary>
        public void RIFv(GIHB.FIHs rate)
        {
            refreshRateOriginal = rate;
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
