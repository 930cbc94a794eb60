using System;

namespace MUK
{
    public abstract partial class DUB
    {
        /// <summary>BFFunctions.GetCompanyName (the first part of the program's registry key) under the name its callers use.</summary>
        public static string CUZ()
        {
            return GetCompanyName();
        }
    }
}
